/*
 * Lists the WAV files on the connected device's SD card, lets the user pick one, upload a new one
 * or delete one, and hands the pick back through the performSaveFileName callback.
 * UpdateFormValues drives each refresh: when online, GetAudioFilesRepo fills the main window's
 * ActiveRepo.AudioFiles from the device's reply, Helper_RefreshFileList turns those entries into
 * sorted rows, and the list box is rebound. The selection handler copies the chosen row into
 * selectedFile, which Save, Delete and the status text all read. The caller sets
 * performSaveFileName, Data and AssignedComboBox before Save is clicked, since Save passes them
 * straight on.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using System;
using static PelteNia.Repository.RepoConfig;
using PelteNia.DialogBoxes;
using System.Threading;

namespace PelteNia
{
    /// <summary>
    /// Interaction logic for FileStorageWindow.xaml
    /// </summary>
    public partial class FileStorageWindow : Window
    {
        /// <summary>
        /// Shared selection state; the selection handler copies fields into this object, and
        /// UpdateFormValues replaces it with one whose filename is empty.
        /// </summary>
        File_Properties selectedFile = new File_Properties();
        /// <summary>
        /// Rows bound to the list box; Helper_RefreshFileList reassigns it to a sorted copy, so the
        /// binding must be set after each refresh.
        /// </summary>
        List<File_Properties> fileList = new List<File_Properties>();

        const string CUSTOM_TEXT = "Currently selected file is: ";

        public Action<File_Properties, string, ComboBox> performSaveFileName { get; internal set; }

        public string Data = "0"; //hold a number to know where the file is being assigned, 0 for greeting, 1 for background audio etc

        public ComboBox AssignedComboBox;


        /// <summary>
        /// FileStorageWindow Constructor
        /// </summary>
        public FileStorageWindow()
        {
            this.InitializeComponent();
            this.ShowInTaskbar = true;
            this.Owner = Application.Current.MainWindow;
            // Scales with the main window, e.g. a 1024-wide main window gives 1024 * 600 / 1024 =
            // 600, and an 832-high one gives 600.
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 600 / 1024;
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 600 / 832;

            UpdateTextStatement();

        }


        /// <summary>
        /// Drag top banner to move window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        public void UpdateFormValues()
        {
            // Detached so that clearing and rebinding the list does not run the handler, which
            // casts and reads SelectedItem.
            listBox_FileExplorer.SelectionChanged -= ListView_FileExplorer_SelectionChanged;

            // Enabled first so that an earlier offline pass does not leave them disabled once the
            // device is back.
            button_Upload.IsEnabled = true;
            button_Delete.IsEnabled = true;
            button_Save.IsEnabled = true;


            if (!((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
            {
                GetAudioFilesRepo();
            }
            else
            {
                button_Upload.IsEnabled = false;
                button_Delete.IsEnabled = false;
                button_Save.IsEnabled = false;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.AudioFiles.Clear();
                MainWindowHelper.Helper_Popup_ShowAlertMessage("You are currently not connected to the device,\nPlease connect to the device to display the list of files.", "Offline", PromptAlertWindowButtonEnum.Continue);
            }

            selectedFile = new File_Properties();
            selectedFile.filename = string.Empty;

            fileList = new List<File_Properties>();

            Helper_RefreshFileList();

            // Must follow Helper_RefreshFileList because the sort replaces fileList with a new
            // list instance.
            listBox_FileExplorer.ItemsSource = fileList;


            // Reattached only after the new ItemsSource is in place.
            listBox_FileExplorer.SelectionChanged += ListView_FileExplorer_SelectionChanged;

        }

    


        private void Helper_RefreshFileList()
        {
            fileList.Clear();

            //get display names from repo
            foreach (string FilePath in ((MainWindow)Application.Current.MainWindow).ActiveRepo.AudioFiles)
            {
                // Display name is everything before the first ".wav" in any case, e.g.
                // "Greeting.WAV" gives "Greeting". GetAudioFilesRepo only stores lines that
                // contain ".wav" ignoring case, so the index is found.
                string fileName = FilePath.Substring(0, (FilePath.ToLower().IndexOf(".wav")));
                fileList.Add(new File_Properties { filename = fileName, filepath = FilePath, filetype = "wav" });
            }

            //ORDER THE ListView by display name
            try
            {
                // Any exception from the sort is swallowed and leaves the unsorted list.
                fileList = fileList.OrderBy(x => x.filename).ToList();
            }
            catch { }

        }

        /// <summary>
        /// Click exit button exits window and reopens main app
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            // Detached before closing so teardown of the list does not run the selection handler.
            listBox_FileExplorer.SelectionChanged -= ListView_FileExplorer_SelectionChanged;
            this.Close();
        }

        //if save button clicked
        private void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            Console.WriteLine("SAVED FILE NAME: " + selectedFile.filename);

            Console.WriteLine("Selected file name is: " + selectedFile.filename);
            Console.WriteLine("Selected file path is: " + selectedFile.filepath);
            Console.WriteLine("Selected file type is: " + selectedFile.filetype);

            // Passes the selectedFile object itself, the Data code and the target combo box, then
            // closes the window.
            performSaveFileName(selectedFile, this.Data.ToString(), this.AssignedComboBox); //register the saved filename for the selected assignment field
            this.Close();
        }

        //if a file in the list is selected
        private void ListView_FileExplorer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListView lw = (ListView)sender; //get the ListView

            File_Properties myFileObj_temp = (File_Properties)lw.SelectedItem; //cast to save temporarily

            Console.WriteLine("Selected file name is: " + myFileObj_temp.filename);
            Console.WriteLine("Selected file path is: " + myFileObj_temp.filepath);
            Console.WriteLine("Selected file type is: " + myFileObj_temp.filetype);

            // Fields are copied into the existing selectedFile instead of keeping a reference to
            // the row.
            selectedFile.filename = myFileObj_temp.filename;
            selectedFile.filepath = myFileObj_temp.filepath;
            selectedFile.filetype = myFileObj_temp.filetype;

            UpdateTextStatement();
        }


        /// <summary>
        /// Updates the central text information with currently selected file contents
        /// </summary>
        private void UpdateTextStatement()
        {
            textBlock_SelectedFile.Text = CUSTOM_TEXT + selectedFile.filename;
        }
     
        private void Button_Upload_Click(object sender, RoutedEventArgs e)
        {
            string fileImport = "";

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "WAV Audio Files|*.WAV";
            if (openFileDialog.ShowDialog() == true)
            {
                // SafeFileName has no directory part; it is compared with the stored device
                // entries below.
                fileImport = openFileDialog.SafeFileName;

                //check if file already exists
                foreach (File_Properties fileName in fileList)
                {
                    // Exact, case-sensitive match against the full entry stored from the device
                    // listing.
                    if(fileName.filepath == fileImport)
                    {
                        if (MainWindowHelper.Helper_Popup_ShowPromptMessage("File: " + fileImport + " already exists on the BRINOBEX.\r\n\r\nPlease confirm you wish to override the file with the new file.", "Confirm Deletion", PromptPopupWindowButtonEnum.YesNo))
                        {
                            // Yes leaves the loop and goes on to send the file, replacing the
                            // existing one; No returns with nothing sent.
                            break;
                        }
                        return;
                    }
                }
                

                //import the .wav file to the selected device
                ((MainWindow)Application.Current.MainWindow).Helper_SendWAVFileToDevice(openFileDialog.FileName);
            }
            else
            {
                // A cancelled dialog leaves the list and selection untouched.
                return;
            }
            // Re-reads the listing from the device so the upload appears; this also resets the
            // selection to empty.
            UpdateFormValues();
            UpdateTextStatement();
        }

        private void Button_Delete_Click(object sender, RoutedEventArgs e)
        {
            // filepath is empty after each refresh, so a file must be picked again before every
            // delete.
            if (!string.IsNullOrEmpty(selectedFile.filepath))//if a file was selected
            {

                if (MainWindowHelper.Helper_Popup_ShowPromptMessage("Please confirm you want to delete the file:\n\n" + selectedFile.filepath, "Confirm Deletion", PromptPopupWindowButtonEnum.YesNo))
                {
                    // Deletes "A:\" plus the stored entry; an empty console reply is treated as
                    // failure and any other reply as success.
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs del_f \"A:\\" + selectedFile.filepath + "\"") == string.Empty) //send the command, and test for delete success
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("There was error deleting the file.", "Error", PromptAlertWindowButtonEnum.OK);
                    }
                    else
                    {
                        // Refresh only on success, so a failed delete keeps the current list and
                        // selection.
                        UpdateFormValues();
                        UpdateTextStatement();
                    }
                }
                else
                {
                    // On cancel, the list selection is cleared with the handler detached, and
                    // selectedFile keeps the file it held.
                    listBox_FileExplorer.SelectionChanged -= ListView_FileExplorer_SelectionChanged;
                    listBox_FileExplorer.SelectedItem = null;
                    listBox_FileExplorer.SelectionChanged += ListView_FileExplorer_SelectionChanged;
                }
            }
            else //otherwise show error
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("No file is selected.\r\n\r\nPlease select a file and try again.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        //gets the list of WAV files on the SD card
        public static bool GetAudioFilesRepo()
        {
            string echo = "";
            int checkCnt = 5;

            ((MainWindow)Application.Current.MainWindow).ActiveRepo.AudioFiles.Clear();

            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_NoReadReply("fs a:\n");
            Thread.Sleep(200);
            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_NoReadReply("fs dir *.wav\n");
            // Polls up to 25 times at 200 ms intervals, about 5 seconds, appending whatever has
            // arrived.
            checkCnt = 25;
            while (checkCnt-- > 0)
            {
                Thread.Sleep(200);
                echo += ((MainWindow)Application.Current.MainWindow).MainWindow_ReadComms_ReadExisting();

                // Either marker ends the reply, so the wait stops early once the device has
                // finished answering.
                if (echo.Contains("SUCCESS") || echo.Contains("ERROR"))
                {
                    break;
                }
            }

            if (echo != null)
            {
                 // Splits the combined reply on CRLF; each line that contains ".wav" is stored
                 // whole, so the listing's line format becomes the stored entry.
                 foreach (string line in echo.Trim().Split(new string[] { "\r\n" }, StringSplitOptions.None))
                    {

                        // A line containing ERROR ends the scan with false, after any earlier
                        // matching lines have already been added.
                        if (line.Contains("ERROR"))
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("No WAV audio files detected on SD card.", "Error", PromptAlertWindowButtonEnum.OK);
                            return false;
                        }
                        else
                        {
                            //find the wave files
                            if (line.IndexOf(".wav", 0, StringComparison.OrdinalIgnoreCase) != -1)
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.AudioFiles.Add(line);
                            }

                        }

                    }
            }

            //warn if no files were found
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.AudioFiles.Count == 0)
            {
                // An empty result only raises a warning; the method still returns true below.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("No WAV audio files detected on SD card.", "Error", PromptAlertWindowButtonEnum.OK);
            }

            return true;
        }
    }


    //Combobox data structure for data binding with selectable visibility
    public class Combobox_data
    {
        public string Name { get; set; }
        public string Height { get; set; }
        public string FontWeight { get; set; }
        public bool IsSelectable { get; set; }
    }
}
