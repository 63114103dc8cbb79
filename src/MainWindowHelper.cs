using PelteNia.DialogBoxes;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Compression;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Threading;
using System.Threading;
using System.Text.Json;
using System.IO.Ports;
using System.Windows.Media.Animation;
using static PelteNia.Repository.RepoConfig;

namespace PelteNia
{
    /// <summary>
    /// Miscellaneous Helper Functions
    /// </summary>
    class MainWindowHelper
    {

        //handle the visibility in voicemail recording dropdowns using data bindings
        public Combobox_data[] repoGet_inputNames_fromRange(int startIndex, int endIndex)
        {

            if (endIndex > startIndex)
            {
                Combobox_data[] getInputs = new Combobox_data[endIndex - startIndex];
                int indexScan = 0;
                for (int i = startIndex; i < endIndex; i++)
                {
                    getInputs[indexScan] = new Combobox_data
                    {
                        IsSelectable = true,
                        Height = "auto",
                        FontWeight = "auto"
                    };

                    indexScan++;
                }
                return getInputs;
            }
            return null;
        }


        /// <summary>
        /// A way to copy a whole directory and it's contents
        /// https://docs.microsoft.com/en-us/dotnet/standard/io/how-to-copy-directories
        /// </summary>
        /// <param name="sourceDirectory"></param>
        /// <param name="targetDirectory"></param>
        public static void Helper_CopyDirectory(string sourceDirectory, string targetDirectory)
        {
            var diSource = new DirectoryInfo(sourceDirectory);
            var diTarget = new DirectoryInfo(targetDirectory);

            Helper_PerformCopyAll(diSource, diTarget);
        }

        public static void Helper_PerformCopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            Directory.CreateDirectory(target.FullName);

            // Copy each file into the new directory.
            foreach (FileInfo fi in source.GetFiles())
            {
                fi.CopyTo(Path.Combine(target.FullName, fi.Name), true);
            }

            // Copy each subdirectory using recursion.
            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
            {
                DirectoryInfo nextTargetSubDir =
                    target.CreateSubdirectory(diSourceSubDir.Name);
                Helper_PerformCopyAll(diSourceSubDir, nextTargetSubDir);
            }
        }

        public static void Helper_Popup_ShowAlertMessage(string message, string title, PromptAlertWindowButtonEnum promptAlertWindowButton = PromptAlertWindowButtonEnum.OK)
        {
            AlertPopupWindow alertPopupWindow = new AlertPopupWindow
            {
                ShowInTaskbar = true,
                Owner = Application.Current.MainWindow,
                TitleText = title,
                PromptText = message,
                PromptAlertWindowButton = promptAlertWindowButton,
                Topmost = true
            };
            alertPopupWindow.UpdateFormValues();
            alertPopupWindow.Activate();
            alertPopupWindow.ShowDialog();
        }

        public static void Helper_Popup_ShowAlertMessage(string message, string title, PromptAlertWindowButtonEnum promptAlertWindowButton, string additionalInformation)
        {
            AlertPopupWindow alertPopupWindow = new AlertPopupWindow
            {
                ShowInTaskbar = true,
                Owner = Application.Current.MainWindow,
                TitleText = title,
                PromptText = message,
                AdditionalInformation = additionalInformation,
                PromptAlertWindowButton = promptAlertWindowButton,
                Topmost = true
            };
            alertPopupWindow.UpdateFormValues();
            alertPopupWindow.Activate();
            alertPopupWindow.ShowDialog();
        }


        public static Boolean Helper_Popup_ShowPromptMessage(string message, string title, PromptPopupWindowButtonEnum promptPopupWindowButton)
        {
            PromptPopupWindow promptPopupWindow = new PromptPopupWindow
            {
                ShowInTaskbar = true,
                Owner = Application.Current.MainWindow,
                TitleText = title,
                PromptText = message,
                PromptPopupWindowButtonType = promptPopupWindowButton,
                Topmost = true
            };
            promptPopupWindow.UpdateFormValues();
            promptPopupWindow.Activate();
            return (Boolean)promptPopupWindow.ShowDialog();
        }

        public static Boolean Helper_Popup_ShowPromptMessage(string message, string title, PromptPopupWindowButtonEnum promptPopupWindowButton, string additionalInformation)
        {
            PromptPopupWindow promptPopupWindow = new PromptPopupWindow
            {
                ShowInTaskbar = true,
                Owner = Application.Current.MainWindow,
                TitleText = title,
                PromptText = message,
                AdditionalInformation = additionalInformation,
                PromptPopupWindowButtonType = promptPopupWindowButton,
                Topmost = true
            };
            promptPopupWindow.UpdateFormValues();
            promptPopupWindow.Activate();
            return (Boolean)promptPopupWindow.ShowDialog();
        }

        public static PromptOptionsWindowButtonResultEnum Helper_Popup_ShowOptionsMessage(string message, string title, PromptOptionsWindowButtonEnum promptOptionsWindowButton)
        {
            PromptOptionsWindow promptPopupWindow = new PromptOptionsWindow
            {
                ShowInTaskbar = true,
                Owner = Application.Current.MainWindow,
                TitleText = title,
                PromptText = message,
                PromptOptionsWindowButtonEnum = promptOptionsWindowButton,
                Topmost = true
            };
            promptPopupWindow.UpdateFormValues();
            promptPopupWindow.Activate();
            promptPopupWindow.ShowDialog();
            return promptPopupWindow.PromptResult;
        }


        //Swap index positions in a list
        public static IList<T> Helper_Util_ListSwap<T>(IList<T> list, int indexA, int indexB)
        {
            T tmp = list[indexA];
            list[indexA] = list[indexB];
            list[indexB] = tmp;
            return list;
        }

        /// <summary>
        /// Update a remote accesory firmware over Z21/Z22 RS485
        /// </summary>
        /// <returns></returns>
        public static Boolean Helper_Remotes_UpdateFirmware(string serialNumberShort)
        {

                string echo = "";

                string[] splitLine;

                bool returnResult = true; //assume all is good, only return false if there is a failure

                //send command to device
                ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_NoReadReply("sendfw " + serialNumberShort + " \n");

                while (true)
                {
                    try
                    {
                        //read echo from device
                        echo = ((MainWindow)Application.Current.MainWindow).MainWindow_ReadComms_ReadLine();

                        Console.WriteLine("Firmware Update Echo: " + echo);

                        //if no newer firmware is available for the remote
                        if (echo.Contains("No later version of firmware found"))
                        {
                            break; //break loop and skip the sending of data
                        }

                        if (echo.Contains("starting")) //firmware update is starting
                        {
                            ((MainWindow)Application.Current.MainWindow).ProgressStart("Updating Accessory Firmware");
                            ((MainWindow)Application.Current.MainWindow).ProgressUpdate(0);
                            
                        }
                        else if (echo.Contains("%"))
                        {
                            splitLine = Regex.Split(echo, "%");
                            ((MainWindow)Application.Current.MainWindow).ProgressUpdate(Int32.Parse(splitLine[0]));
                        }
                        else if (echo.Contains("finished"))
                        {
                            //wait for the final SUCCESS reply
                        }
                        else if (echo != "")
                        {
                            if (echo.Contains("SUCCESS"))
                            {
                                ((MainWindow)Application.Current.MainWindow).ProgressUpdate(100);
                                ((MainWindow)Application.Current.MainWindow).ProgressStop();
                                break; //break the while loop
                            }
                            else
                            {
                                ((MainWindow)Application.Current.MainWindow).ProgressStop();
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error. Unexpected communication during firmware update process", "Attention", PromptAlertWindowButtonEnum.OK);
                                return false;
                            }

                        }
                    }
                    catch
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Unexpected comms failure during accessory firmware update", "Attention", PromptAlertWindowButtonEnum.OK);
                        return false;
                    }
                    finally
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        
                    }
                }

                //reboot the remote
                int cnt = 0;
                bool remoteReboot = false;

                //special exception for the wall panel, will have to change if more remotes show this bug..
                if (serialNumberShort != "EWA00001")
                {
                    while (cnt < 100)
                    {
                        if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave reboot " + serialNumberShort) == string.Empty)
                        {
                            remoteReboot = false;
                        }
                        else
                        {
                            remoteReboot = true;
                            break;
                        }

                        cnt++;
                        Thread.Sleep(100); //wait 100 ms and ttry again, except wall display can take upto 5 seconds..
                    }

                    if (!remoteReboot)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to reboot acessory after firmware update", "Attention", PromptAlertWindowButtonEnum.OK);
                        return false; 
                    }
                }

                //Refresh the device comms again because it's been updated (sometimes remote accessories have a long bootup sometimes
                //the status will not show up in Console slave printinitstat/stat (so throw these away..)
                bool commsCheck = false;
                cnt = 0;
                while (cnt < 100)
                {
                string commsCheckEcho = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave isonline " + serialNumberShort);
                echo = commsCheckEcho;
                   if (commsCheckEcho != string.Empty && echo.Contains("ONLINE"))
                    {
                        commsCheck = true;
                        break;

                    }
                    else
                    {
                        commsCheck = false;
                    }
                    cnt++;
                    Thread.Sleep(100); //wait 100 ms and ttry again, except wall display can take upto 5 seconds..
                }

                if (!commsCheck)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Wall panel did not come online after serial number written", "Attention", PromptAlertWindowButtonEnum.OK);
                    returnResult = false; //mark as failure
                }

            return returnResult;

         }

        /// <summary>
        /// Allow certain events to finish, like dialog box responses etc..
        /// </summary>
        public static void Helper_UI_AllowUIToUpdate()
        {
            // Source: https://stackoverflow.com/questions/29178974/deadlock-when-opening-modal-window-via-async-com-object

            // Create new nested message loop
            DispatcherFrame frame = new DispatcherFrame();

            // Dispatch a callback to the current message queue, when getting called,
            // this callback will end the nested message loop.
            // note that the priority of this callback should be lower than the that of UI event messages.
            Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Input, new DispatcherOperationCallback(
                delegate (object parameter)
                {
                    frame.Continue = false;     // stops the frame
                    Thread.Sleep(1);
                    return null; // return value for this callback
                }
            ), null);

            // pump the nested message loop, the nested message loop will
            // immediately process the messages left inside the message queue.
            Dispatcher.PushFrame(frame);

            //this will block the calling thread so lets use request dispatcher to process like this instead
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Input, new Action(() => { }));

        }

        /// <summary>
        /// Updates UI but lets the work continue on the background thread like a progress spinner
        /// </summary>
        public static void Helper_UI_AllowUIToUpdate_NoDispatcher()
        {
            // pump the nested message loop
            DispatcherFrame Frame = new DispatcherFrame();
            ThreadPool.QueueUserWorkItem(new WaitCallback(State =>
            {
                Thread.Sleep(1);                
                Frame.Continue = false;
            }));
            Dispatcher.PushFrame(Frame);
        }


        /// <summary>
        /// Waits for the given number of seconds while keeping the UI responsive, optionally showing progress
        /// </summary>
        public static Boolean Helper_WaitForXSeconds(int seconds, string caption="", bool showProgress=false)
        {
            bool timeOut = false;
            DateTime timeStampCheck = DateTime.Now;

            if (showProgress)
            {
                ((MainWindow)Application.Current.MainWindow).ProgressStart(caption);
                
            }

            for (double i = 0.0; i< seconds; i++)
            {
                int progress = (int)(((i + 1) / seconds) * 100.0);

                if (showProgress) { ((MainWindow)Application.Current.MainWindow).ProgressUpdate(progress); }

                timeStampCheck = DateTime.Now;
                timeOut = false;
                while (!timeOut)
                {
                    //Wait for one second
                    if ((DateTime.Now - timeStampCheck).Seconds >= 1)
                    {
                        timeStampCheck = DateTime.Now;
                        timeOut = true;
                        Console.WriteLine("Wait one second elapsed..");
                    }
                    Helper_UI_AllowUIToUpdate();
                    Thread.Sleep(100);
                }
            }

            if (showProgress) 
            { 
                ((MainWindow)Application.Current.MainWindow).ProgressStop(); 
            }


            return true;
        }


        /// <summary>
        /// Updates UI in ms increments for smooth progress
        /// </summary>
        public static Boolean Helper_WaitForXMilliSeconds(int milliseconds)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();

            while(stopwatch.ElapsedMilliseconds <= milliseconds)
            {
                Helper_UI_AllowUIToUpdate_NoDispatcher();
            }

            return true;
        }


        /// <summary>
        /// Animation to vibrate a window
        // Referance link: https://stackoverflow.com/questions/600166/how-to-make-a-window-shake
        /// </summary>
        /// <param name="selectedWindow"></param>
        public static void Helper_AnimateWindowVibrate(Window selectedWindow)
        {
            Storyboard storyboard = new Storyboard();
            DoubleAnimation animation = new DoubleAnimation();
            animation.From = selectedWindow.Width;
            animation.To = selectedWindow.Width + 10;
            animation.Duration = TimeSpan.FromMilliseconds(25);
            animation.AutoReverse = true;
            animation.RepeatBehavior = new RepeatBehavior(3);

            storyboard.Children.Add(animation);
            Storyboard.SetTargetProperty(animation, new PropertyPath("(Window.Width)"));
            storyboard.Completed += (sender, args) =>
            {
                selectedWindow.UpdateLayout();
                storyboard.Stop();
                storyboard.Remove();
            };

            storyboard.Begin(selectedWindow);
        }


    }
}
