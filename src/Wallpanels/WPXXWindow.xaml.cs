/*
 * Lets the user set the button captions of a wall panel for one of three functions: source
 * selection, master volume or message playback. Captions live in the WP10_* and WP4R_* string
 * fields. Helper_DefaultWallpanelControlsValue refills those fields with defaults for the current
 * function, and Helper_RefreshWallpanelControlsValue copies them into both the side button-bar
 * text boxes and the panel mock-up text boxes. Helper_UpdateWallpanelControlsVisibility shows the
 * grids and rows that fit wallpanelModel and the checked radio button. Name dialogs and file
 * selection both end in Helper_UpdateSourceInXName, which writes a name into the matching text
 * boxes by index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using PelteNia.Repository;

namespace PelteNia.Wallpanels
{
    /// <summary>
    /// Interaction logic for WPXX.xaml
    /// </summary>
    public partial class WPXXWindow : Window
    {
        /// <summary>
        /// Selects which panel layout every helper works on; it starts as WP10 and is public so a
        /// caller can set it. A change shows only after the next visibility or refresh call,
        /// because nothing re-reads it on assignment.
        /// </summary>
        public RemoteControlEnumType wallpanelModel = RemoteControlEnumType.WP10;
        /// <summary>
        /// Instance set as the window's DataContext in the constructor, so XAML bindings resolve
        /// against its properties.
        /// </summary>
        private UserDataContext userDataContext;

        /// <summary>
        /// Six caption fields for the WP10 panel in row-major order: r1c1, r1c2, r2c1, r2c2, r3c1,
        /// r3c2. Helper_RefreshWallpanelControlsValue pairs them with bar entries In1 to In6, and
        /// Helper_UpdateSourceInXName pairs them with indexes 0 to 5. These initial values match
        /// the source-selection defaults.
        /// </summary>
        private string WP10_r1c1_text = "Input 1";
        private string WP10_r1c2_text = "Input 2";
        private string WP10_r2c1_text = "Input 3";
        private string WP10_r2c2_text = "Input 4";
        private string WP10_r3c1_text = "Input 5";
        private string WP10_r3c2_text = "Input 6";

        /// <summary>
        /// Four caption fields for the WP4R panel in the same row-major order, paired with bar
        /// entries In1 to In4 and indexes 0 to 3.
        /// </summary>
        private string WP4R_r1c1_text = "Input 1";
        private string WP4R_r1c2_text = "Input 2";
        private string WP4R_r2c1_text = "Input 3";
        private string WP4R_r2c2_text = "Input 4";


        /// <summary>
        /// InitializeComponent has to run first, because it creates the named controls that the
        /// other methods reach through their fields.
        /// </summary>
        public WPXXWindow()
        {
            InitializeComponent();

            // Set the data context for the window
            userDataContext = new UserDataContext();
            this.DataContext = userDataContext;
        }

        // Event handler for the window's Loaded event
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // This only resets the caption fields for whichever function radio button is checked
            // at load time. Nothing copies them into the text boxes until a later refresh, so text
            // shown before that stays as it was.
            Helper_DefaultWallpanelControlsValue();
        }

        /// <summary>
        /// Puts the form into source-selection mode and shows the current caption fields without
        /// resetting them to defaults. Every handler is detached first so that setting IsChecked
        /// cannot raise Checked into RadioButton_Function_X_Checked, which would overwrite the
        /// fields with defaults. Detaching before attaching also means repeated calls don't stack
        /// duplicate subscriptions, because removing a handler that is not attached does nothing.
        /// </summary>
        public void UpdateFormValues()
        {
            // Unregister event handlers
            radioButton_Function_SourceSelection.Checked -= RadioButton_Function_X_Checked;
            radioButton_Function_MasterVolumeControls.Checked -= RadioButton_Function_X_Checked;
            radioButton_Function_MessagePlayer.Checked -= RadioButton_Function_X_Checked;
            // The grid buttons are detached as well, so that no click handler runs while the form
            // is being rebuilt.
            button_MessagesIn1_Out1.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn1_Out2.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn1_Out3.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn1_Out4.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn2_Out1.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn2_Out2.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn2_Out3.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn2_Out4.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn3_Out1.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn3_Out2.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn3_Out3.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn3_Out4.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn4_Out1.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn4_Out2.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn4_Out3.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn4_Out4.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn5_Out1.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn5_Out2.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn5_Out3.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn5_Out4.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn6_Out1.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn6_Out2.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn6_Out3.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_MessagesIn6_Out4.PreviewMouseDown -= Button_MessagesInXOutY_Click;
            button_FileSelectIn1.PreviewMouseDown -= Button_FileSelectInX_Click;
            button_FileSelectIn2.PreviewMouseDown -= Button_FileSelectInX_Click;
            button_FileSelectIn3.PreviewMouseDown -= Button_FileSelectInX_Click;
            button_FileSelectIn4.PreviewMouseDown -= Button_FileSelectInX_Click;
            button_FileSelectIn5.PreviewMouseDown -= Button_FileSelectInX_Click;
            button_FileSelectIn6.PreviewMouseDown -= Button_FileSelectInX_Click;
            button_WP10_r1c1.PreviewMouseDown -= Button_WP10_rXcY_Click;
            button_WP10_r1c2.PreviewMouseDown -= Button_WP10_rXcY_Click;
            button_WP10_r2c1.PreviewMouseDown -= Button_WP10_rXcY_Click;
            button_WP10_r2c2.PreviewMouseDown -= Button_WP10_rXcY_Click;
            button_WP10_r3c1.PreviewMouseDown -= Button_WP10_rXcY_Click;
            button_WP10_r3c2.PreviewMouseDown -= Button_WP10_rXcY_Click;
            button_WP4R_r1c1.PreviewMouseDown -= Button_WP4R_rXcY_Click;
            button_WP4R_r1c2.PreviewMouseDown -= Button_WP4R_rXcY_Click;
            button_WP4R_r2c1.PreviewMouseDown -= Button_WP4R_rXcY_Click;
            button_WP4R_r2c2.PreviewMouseDown -= Button_WP4R_rXcY_Click;
            button_SourceIn1.PreviewMouseDown -= Button_SourceInX_Click;
            button_SourceIn2.PreviewMouseDown -= Button_SourceInX_Click;
            button_SourceIn3.PreviewMouseDown -= Button_SourceInX_Click;
            button_SourceIn4.PreviewMouseDown -= Button_SourceInX_Click;
            button_SourceIn5.PreviewMouseDown -= Button_SourceInX_Click;
            button_SourceIn6.PreviewMouseDown -= Button_SourceInX_Click;
            button_VolumeControlIn1.PreviewMouseDown -= Button_VolumeControlInX_Click;
            button_VolumeControlIn2.PreviewMouseDown -= Button_VolumeControlInX_Click;
            button_VolumeControlIn3.PreviewMouseDown -= Button_VolumeControlInX_Click;
            button_VolumeControlIn4.PreviewMouseDown -= Button_VolumeControlInX_Click;

            // With the Checked handlers detached, this assignment changes the checked state
            // without resetting the caption fields. If source selection was already checked,
            // Checked would not fire anyway.
            radioButton_Function_SourceSelection.IsChecked = true;
            // The refresh fills the text boxes for the new function. The visibility call that
            // follows refreshes again at its end, so the text boxes receive the same values twice.
            Helper_RefreshWallpanelControlsValue();
            Helper_UpdateWallpanelControlsVisibility();

            // Reregister event handlers
            radioButton_Function_SourceSelection.Checked += RadioButton_Function_X_Checked;
            radioButton_Function_MasterVolumeControls.Checked += RadioButton_Function_X_Checked;
            radioButton_Function_MessagePlayer.Checked += RadioButton_Function_X_Checked;
            // The handlers are re-attached only after the state is fully set, so the next user
            // action starts from a form that is consistent.
            button_MessagesIn1_Out1.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn1_Out2.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn1_Out3.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn1_Out4.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn2_Out1.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn2_Out2.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn2_Out3.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn2_Out4.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn3_Out1.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn3_Out2.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn3_Out3.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn3_Out4.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn4_Out1.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn4_Out2.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn4_Out3.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn4_Out4.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn5_Out1.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn5_Out2.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn5_Out3.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn5_Out4.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn6_Out1.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn6_Out2.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn6_Out3.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_MessagesIn6_Out4.PreviewMouseDown += Button_MessagesInXOutY_Click;
            button_FileSelectIn1.PreviewMouseDown += Button_FileSelectInX_Click;
            button_FileSelectIn2.PreviewMouseDown += Button_FileSelectInX_Click;
            button_FileSelectIn3.PreviewMouseDown += Button_FileSelectInX_Click;
            button_FileSelectIn4.PreviewMouseDown += Button_FileSelectInX_Click;
            button_FileSelectIn5.PreviewMouseDown += Button_FileSelectInX_Click;
            button_FileSelectIn6.PreviewMouseDown += Button_FileSelectInX_Click;
            button_WP10_r1c1.PreviewMouseDown += Button_WP10_rXcY_Click;
            button_WP10_r1c2.PreviewMouseDown += Button_WP10_rXcY_Click;
            button_WP10_r2c1.PreviewMouseDown += Button_WP10_rXcY_Click;
            button_WP10_r2c2.PreviewMouseDown += Button_WP10_rXcY_Click;
            button_WP10_r3c1.PreviewMouseDown += Button_WP10_rXcY_Click;
            button_WP10_r3c2.PreviewMouseDown += Button_WP10_rXcY_Click;
            button_WP4R_r1c1.PreviewMouseDown += Button_WP4R_rXcY_Click;
            button_WP4R_r1c2.PreviewMouseDown += Button_WP4R_rXcY_Click;
            button_WP4R_r2c1.PreviewMouseDown += Button_WP4R_rXcY_Click;
            button_WP4R_r2c2.PreviewMouseDown += Button_WP4R_rXcY_Click;
            button_SourceIn1.PreviewMouseDown += Button_SourceInX_Click;
            button_SourceIn2.PreviewMouseDown += Button_SourceInX_Click;
            button_SourceIn3.PreviewMouseDown += Button_SourceInX_Click;
            button_SourceIn4.PreviewMouseDown += Button_SourceInX_Click;
            button_SourceIn5.PreviewMouseDown += Button_SourceInX_Click;
            button_SourceIn6.PreviewMouseDown += Button_SourceInX_Click;
            button_VolumeControlIn1.PreviewMouseDown += Button_VolumeControlInX_Click;
            button_VolumeControlIn2.PreviewMouseDown += Button_VolumeControlInX_Click;
            button_VolumeControlIn3.PreviewMouseDown += Button_VolumeControlInX_Click;
            button_VolumeControlIn4.PreviewMouseDown += Button_VolumeControlInX_Click;
        }

        /// <summary>
        /// Opens a rename dialog for one WP10 panel cell. The button's Tag holds the cell index
        /// from 0 to 5 in row-major order, and the chosen name is routed through PerformNameUpdate.
        /// </summary>
        private void Button_WP10_rXcY_Click(object sender, MouseButtonEventArgs e)
        {
            // In message-player mode a click on a cell does nothing. Names in that mode arrive
            // from file selection, through Button_Messages_BrowseFile_CallbackHandler.
            if(radioButton_Function_MessagePlayer.IsChecked.Value == true) return;

            Button button = sender as Button;
            String tag = (sender as Button).Tag.ToString();

            int index = 0;
            // TryParse leaves index at 0 when the tag is not a number, so such a button edits the
            // first cell, r1c1.
            int.TryParse(tag, out index);

            // The TextBox found under the button supplies the current caption, which prefills the
            // dialog.
            TextBox textbox = BRINOBEX_Control_Software.Helpers.Helper_ViewController.FindVisualChildren<TextBox>(button);

            var nameChangeWindow = new NameChangeWindow()
            {
                ShowInTaskbar = true,
                Owner = Application.Current.MainWindow,
                TitleText = "Change Name",
                NameText = textbox.Text
            };

            // The lambda ignores the dialog's own nameIndex and uses the index captured from the
            // tag. For example, tag "3" renames r2c2 together with SourceIn4, VolumeControlIn4 or
            // MessageIn4, depending on the function.
            nameChangeWindow.performNameUpdate = (nameIndex, name) => PerformNameUpdate(index, name);
            // ShowDialog is modal, so this handler returns only after the dialog closes and any
            // rename callback has run.
            nameChangeWindow.ShowDialog();
        }

        /// <summary>
        /// Same flow as the WP10 cell handler, for WP4R cells. Helper_UpdateSourceInXName handles
        /// only indexes 0 to 3 on this model, so a larger tag index changes nothing.
        /// </summary>
        private void Button_WP4R_rXcY_Click(object sender, MouseButtonEventArgs e)
        {
            if (radioButton_Function_MessagePlayer.IsChecked.Value == true) return;

            Button button = sender as Button;
            String tag = (sender as Button).Tag.ToString();

            int index = 0;
            int.TryParse(tag, out index);

            TextBox textbox = BRINOBEX_Control_Software.Helpers.Helper_ViewController.FindVisualChildren<TextBox>(button);

            var nameChangeWindow = new NameChangeWindow()
            {
                ShowInTaskbar = true,
                Owner = Application.Current.MainWindow,
                TitleText = "Change Name",
                NameText = textbox.Text
            };

            nameChangeWindow.performNameUpdate = (nameIndex, name) => PerformNameUpdate(index, name);
            nameChangeWindow.ShowDialog();
        }

        /// <summary>
        /// Rename dialog for a source-selection bar entry. Unlike the panel-cell handlers it does
        /// not check the function mode, because these buttons are in grid_Function_SourceSelection,
        /// which is visible only in that mode.
        /// </summary>
        private void Button_SourceInX_Click(object sender, MouseButtonEventArgs e)
        {
            Button button = sender as Button;
            String tag = (sender as Button).Tag.ToString();

            int index = 0;
            // A tag that does not parse leaves index 0, which targets the first entry.
            int.TryParse(tag, out index);

            TextBox textbox = BRINOBEX_Control_Software.Helpers.Helper_ViewController.FindVisualChildren<TextBox>(button);

            var nameChangeWindow = new NameChangeWindow()
            {
                ShowInTaskbar = true,
                Owner = Application.Current.MainWindow,
                TitleText = "Change Name",
                NameText = textbox.Text
            };

            nameChangeWindow.performNameUpdate = (nameIndex, name) => PerformNameUpdate(index, name);
            nameChangeWindow.ShowDialog();
        }

        /// <summary>
        /// Rename dialog for a master-volume bar entry, with the same flow as the source entries.
        /// The tag index goes through the same table, so indexes 0 to 3 map to zones In1 to In4.
        /// </summary>
        private void Button_VolumeControlInX_Click(object sender, MouseButtonEventArgs e)
        {
            Button button = sender as Button;
            String tag = (sender as Button).Tag.ToString();

            int index = 0;
            int.TryParse(tag, out index);

            TextBox textbox = BRINOBEX_Control_Software.Helpers.Helper_ViewController.FindVisualChildren<TextBox>(button);

            var nameChangeWindow = new NameChangeWindow()
            {
                ShowInTaskbar = true,
                Owner = Application.Current.MainWindow,
                TitleText = "Change Name",
                NameText = textbox.Text
            };

            nameChangeWindow.performNameUpdate = (nameIndex, name) => PerformNameUpdate(index, name);
            nameChangeWindow.ShowDialog();
        }

        /// <summary>
        /// Single entry point for every rename dialog callback. Panel cells and bar entries share
        /// one index space, so they are updated together.
        /// </summary>
        private void PerformNameUpdate(int index, string name)
        {
            Helper_UpdateSourceInXName(name, index);
        }

        /// <summary>
        /// Each radio button attaches only its Checked event, so this runs once per switch, for the
        /// newly checked button. Defaults come first, so that switching function replaces all
        /// captions with that function's default names.
        /// </summary>
        private void RadioButton_Function_X_Checked(object sender, RoutedEventArgs e)
        {
            Helper_DefaultWallpanelControlsValue();
            Helper_RefreshWallpanelControlsValue();
            Helper_UpdateWallpanelControlsVisibility();
        }

        /// <summary>
        /// Rebuilds visibility from scratch on each call. Everything optional is first hidden or
        /// reset to visible, then the model and function branches hide or show only what differs,
        /// so no earlier combination leaks into the new one.
        /// </summary>
        public void Helper_UpdateWallpanelControlsVisibility()
        {
            // All panel grids and function grids start hidden. Only the branch for the current
            // model makes one of each visible again.
            grid_WP10.Visibility = Visibility.Hidden;
            grid_WP4R.Visibility = Visibility.Hidden;
            grid_WPVOL.Visibility = Visibility.Hidden;
            grid_Function_SourceSelection.Visibility = Visibility.Hidden;
            grid_Function_MasterVolumeControls.Visibility = Visibility.Hidden;
            grid_Function_Message.Visibility = Visibility.Hidden;

            // Rows 5 and 6 and the row-3 cells are reset to visible here, because the branches
            // below only ever hide them. Without this reset, a row hidden for WP4R would stay
            // hidden after switching back to WP10.
            button_SourceIn5.Visibility = Visibility.Visible;
            button_SourceIn6.Visibility = Visibility.Visible;
            checkBox_SourceIn5.Visibility = Visibility.Visible;
            checkBox_SourceIn6.Visibility = Visibility.Visible;
            button_FileSelectIn5.Visibility = Visibility.Visible;
            button_FileSelectIn6.Visibility = Visibility.Visible;
            button_MessageIn5.Visibility = Visibility.Visible;
            button_MessageIn6.Visibility = Visibility.Visible;
            button_MessagesIn5_Out1.Visibility = Visibility.Visible;
            button_MessagesIn5_Out2.Visibility = Visibility.Visible;
            button_MessagesIn5_Out3.Visibility = Visibility.Visible;
            button_MessagesIn5_Out4.Visibility = Visibility.Visible;
            button_MessagesIn6_Out1.Visibility = Visibility.Visible;
            button_MessagesIn6_Out2.Visibility = Visibility.Visible;
            button_MessagesIn6_Out3.Visibility = Visibility.Visible;
            button_MessagesIn6_Out4.Visibility = Visibility.Visible;

            button_WP10_r1c1.Visibility = Visibility.Visible;
            button_WP10_r1c2.Visibility = Visibility.Visible;
            button_WP10_r2c1.Visibility = Visibility.Visible;
            button_WP10_r2c2.Visibility = Visibility.Visible;
            button_WP10_r3c1.Visibility = Visibility.Visible;
            button_WP10_r3c2.Visibility = Visibility.Visible;

            button_WP4R_r1c1.Visibility = Visibility.Visible;
            button_WP4R_r1c2.Visibility = Visibility.Visible;
            button_WP4R_r2c1.Visibility = Visibility.Visible;
            button_WP4R_r2c2.Visibility = Visibility.Visible;



            if (wallpanelModel == RemoteControlEnumType.WP10)
            {
                grid_WP10.Visibility = Visibility.Visible;

                // GetValueOrDefault treats an indeterminate (null) radio state as unchecked. If
                // neither of the first two radios is checked, the message grid is shown.
                if (radioButton_Function_SourceSelection.IsChecked.GetValueOrDefault())
                {
                    grid_Function_SourceSelection.Visibility = Visibility.Visible;
                }
                else if (radioButton_Function_MasterVolumeControls.IsChecked.GetValueOrDefault())
                {
                    grid_Function_MasterVolumeControls.Visibility = Visibility.Visible;
                    // Master volume uses four zones, A to D, so the third row of the WP10 panel is
                    // hidden in this mode.
                    button_WP10_r3c1.Visibility = Visibility.Hidden;
                    button_WP10_r3c2.Visibility = Visibility.Hidden;
                }
                else
                {
                    grid_Function_Message.Visibility = Visibility.Visible;
                }
            }
            else if (wallpanelModel == RemoteControlEnumType.WP4R)
            {
                // WP4R has four buttons, so in each function the bar entries beyond the fourth are
                // hidden.
                grid_WP4R.Visibility = Visibility.Visible;

                if (radioButton_Function_SourceSelection.IsChecked.GetValueOrDefault())
                {
                    grid_Function_SourceSelection.Visibility = Visibility.Visible;
                    // Source entries 5 and 6 and their checkboxes are hidden. Refresh also leaves
                    // them untouched for WP4R, so any text they hold is not shown.
                    button_SourceIn5.Visibility = Visibility.Hidden;
                    button_SourceIn6.Visibility = Visibility.Hidden;
                    checkBox_SourceIn5.Visibility = Visibility.Hidden;
                    checkBox_SourceIn6.Visibility = Visibility.Hidden;
                }
                else if (radioButton_Function_MasterVolumeControls.IsChecked.GetValueOrDefault())
                {
                    grid_Function_MasterVolumeControls.Visibility = Visibility.Visible;
                }
                else
                {
                    grid_Function_Message.Visibility = Visibility.Visible;
                    // In message mode both the file-select buttons and the output toggle buttons
                    // of messages 5 and 6 are hidden, which leaves a 4-by-4 grid of toggles.
                    button_FileSelectIn5.Visibility = Visibility.Hidden;
                    button_FileSelectIn6.Visibility = Visibility.Hidden;
                    button_MessageIn5.Visibility = Visibility.Hidden;
                    button_MessageIn6.Visibility = Visibility.Hidden;
                    button_MessagesIn5_Out1.Visibility = Visibility.Hidden;
                    button_MessagesIn5_Out2.Visibility = Visibility.Hidden;
                    button_MessagesIn5_Out3.Visibility = Visibility.Hidden;
                    button_MessagesIn5_Out4.Visibility = Visibility.Hidden;
                    button_MessagesIn6_Out1.Visibility = Visibility.Hidden;
                    button_MessagesIn6_Out2.Visibility = Visibility.Hidden;
                    button_MessagesIn6_Out3.Visibility = Visibility.Hidden;
                    button_MessagesIn6_Out4.Visibility = Visibility.Hidden;
                }
            }
            else if (wallpanelModel == RemoteControlEnumType.WPVOL)
            {

            }

            // The refresh at the end makes sure that controls just made visible show the current
            // caption fields.
            Helper_RefreshWallpanelControlsValue();
        }

        /// <summary>
        /// Writes default captions into the fields for the current model and function, without
        /// touching any control. Callers must refresh afterwards for the text boxes to show them.
        /// </summary>
        private void Helper_DefaultWallpanelControlsValue()
        {
            if (wallpanelModel == RemoteControlEnumType.WP10)
            {
                if (radioButton_Function_SourceSelection.IsChecked.GetValueOrDefault())
                {
                    // Source defaults are "Input 1" to "Input 6", one for each cell in row-major
                    // order.
                    WP10_r1c1_text = "Input 1";
                    WP10_r1c2_text = "Input 2";
                    WP10_r2c1_text = "Input 3";
                    WP10_r2c2_text = "Input 4";
                    WP10_r3c1_text = "Input 5";
                    WP10_r3c2_text = "Input 6";
                }
                else if (radioButton_Function_MasterVolumeControls.IsChecked.GetValueOrDefault())
                {
                    // Only the first two rows are set for volume. WP10_r3c1_text and
                    // WP10_r3c2_text keep whatever the previous function left there, and those
                    // cells are hidden in this mode.
                    WP10_r1c1_text = "Zone A";
                    WP10_r1c2_text = "Zone B";
                    WP10_r2c1_text = "Zone C";
                    WP10_r2c2_text = "Zone D";
                }
                else
                {
                    // Message-mode defaults have the shape of file names, which matches the
                    // "name.type" captions that Button_Messages_BrowseFile_CallbackHandler writes
                    // later.
                    WP10_r1c1_text = "File 1.wav";
                    WP10_r1c2_text = "File 2.wav";
                    WP10_r2c1_text = "File 3.wav";
                    WP10_r2c2_text = "File 4.wav";
                    WP10_r3c1_text = "File 5.wav";
                    WP10_r3c2_text = "File 6.wav";
                }
            }
            else if (wallpanelModel == RemoteControlEnumType.WP4R)
            {
                if (radioButton_Function_SourceSelection.IsChecked.GetValueOrDefault())
                {
                    WP4R_r1c1_text = "Input 1";
                    WP4R_r1c2_text = "Input 2";
                    WP4R_r2c1_text = "Input 3";
                    WP4R_r2c2_text = "Input 4";
                }
                else if (radioButton_Function_MasterVolumeControls.IsChecked.GetValueOrDefault())
                {
                    WP4R_r1c1_text = "Zone A";
                    WP4R_r1c2_text = "Zone B";
                    WP4R_r2c1_text = "Zone C";
                    WP4R_r2c2_text = "Zone D";
                }
                else
                {
                    WP4R_r1c1_text = "File 1.wav";
                    WP4R_r1c2_text = "File 2.wav";
                    WP4R_r2c1_text = "File 3.wav";
                    WP4R_r2c2_text = "File 4.wav";
                }
            }
            else if (wallpanelModel == RemoteControlEnumType.WPVOL)
            {

            }
        }

        /// <summary>
        /// Copies the caption fields into the bar text boxes of the active function and into the
        /// panel mock-up. It reads only the fields, so names written directly to text boxes by
        /// Helper_UpdateSourceInXName are replaced here with the field values.
        /// </summary>
        private void Helper_RefreshWallpanelControlsValue()
        {
            if (wallpanelModel == RemoteControlEnumType.WP10)
            {
                // Update buttonbar text content
                if (radioButton_Function_SourceSelection.IsChecked.GetValueOrDefault())
                {
                    // The bar entries follow the cell order: r1c1 goes to In1, r1c2 to In2, r2c1
                    // to In3 and so on down to r3c2 to In6.
                    textBox_SourceIn1.Text = WP10_r1c1_text;
                    textBox_SourceIn2.Text = WP10_r1c2_text;
                    textBox_SourceIn3.Text = WP10_r2c1_text;
                    textBox_SourceIn4.Text = WP10_r2c2_text;
                    textBox_SourceIn5.Text = WP10_r3c1_text;
                    textBox_SourceIn6.Text = WP10_r3c2_text;

                    // Every refresh checks all the source checkboxes again, so a box the user
                    // cleared is checked once more after any function switch or call to
                    // UpdateFormValues.
                    checkBox_SourceIn1.IsChecked = true;
                    checkBox_SourceIn2.IsChecked = true;
                    checkBox_SourceIn3.IsChecked = true;
                    checkBox_SourceIn4.IsChecked = true;
                    checkBox_SourceIn5.IsChecked = true;
                    checkBox_SourceIn6.IsChecked = true;
                }
                else if (radioButton_Function_MasterVolumeControls.IsChecked.GetValueOrDefault())
                {
                    textBox_VolumeControlIn1.Text = WP10_r1c1_text;
                    textBox_VolumeControlIn2.Text = WP10_r1c2_text;
                    textBox_VolumeControlIn3.Text = WP10_r2c1_text;
                    textBox_VolumeControlIn4.Text = WP10_r2c2_text;

                    checkBox_VolumeControlIn1.IsChecked = true;
                    checkBox_VolumeControlIn2.IsChecked = true;
                    checkBox_VolumeControlIn3.IsChecked = true;
                    checkBox_VolumeControlIn4.IsChecked = true;
                }
                else
                {
                    // The message branch sets no checkboxes, because the message grid uses
                    // file-select and output toggle buttons instead.
                    textBox_MessageIn1.Text = WP10_r1c1_text;
                    textBox_MessageIn2.Text = WP10_r1c2_text;
                    textBox_MessageIn3.Text = WP10_r2c1_text;
                    textBox_MessageIn4.Text = WP10_r2c2_text;
                    textBox_MessageIn5.Text = WP10_r3c1_text;
                    textBox_MessageIn6.Text = WP10_r3c2_text;
                }

                // Update wallpanel hardware text content
                textbox_WP10_r1c1.Text = WP10_r1c1_text;
                // The panel text boxes are written in every function. In volume mode the row-3
                // boxes still receive r3 values left over from the previous function, but their
                // buttons are hidden.
                textbox_WP10_r1c2.Text = WP10_r1c2_text;
                textbox_WP10_r2c1.Text = WP10_r2c1_text;
                textbox_WP10_r2c2.Text = WP10_r2c2_text;
                textbox_WP10_r3c1.Text = WP10_r3c1_text;
                textbox_WP10_r3c2.Text = WP10_r3c2_text;

            }
            else if (wallpanelModel == RemoteControlEnumType.WP4R)
            {
                // Update buttonbar text content
                if (radioButton_Function_SourceSelection.IsChecked.GetValueOrDefault())
                {
                    // Only four source entries are written for WP4R. Entries 5 and 6 are hidden by
                    // the visibility method and keep their old text.
                    textBox_SourceIn1.Text = WP4R_r1c1_text;
                    textBox_SourceIn2.Text = WP4R_r1c2_text;
                    textBox_SourceIn3.Text = WP4R_r2c1_text;
                    textBox_SourceIn4.Text = WP4R_r2c2_text;

                    checkBox_SourceIn1.IsChecked = true;
                    checkBox_SourceIn2.IsChecked = true;
                    checkBox_SourceIn3.IsChecked = true;
                    checkBox_SourceIn4.IsChecked = true;
                }
                else if (radioButton_Function_MasterVolumeControls.IsChecked.GetValueOrDefault())
                {
                    // Volume zones map one to one to the four WP4R cells.
                    textBox_VolumeControlIn1.Text = WP4R_r1c1_text;
                    textBox_VolumeControlIn2.Text = WP4R_r1c2_text;
                    textBox_VolumeControlIn3.Text = WP4R_r2c1_text;
                    textBox_VolumeControlIn4.Text = WP4R_r2c2_text;

                    checkBox_VolumeControlIn1.IsChecked = true;
                    checkBox_VolumeControlIn2.IsChecked = true;
                    checkBox_VolumeControlIn3.IsChecked = true;
                    checkBox_VolumeControlIn4.IsChecked = true;
                }
                else
                {
                    textBox_MessageIn1.Text = WP4R_r1c1_text;
                    textBox_MessageIn2.Text = WP4R_r1c2_text;
                    textBox_MessageIn3.Text = WP4R_r2c1_text;
                    textBox_MessageIn4.Text = WP4R_r2c2_text;
                }

                // Update wallpanel hardware text content
                textbox_WP4R_r1c1.Text = WP4R_r1c1_text;
                // The WP4R mock-up has no third row, so only four panel text boxes are updated.
                textbox_WP4R_r1c2.Text = WP4R_r1c2_text;
                textbox_WP4R_r2c1.Text = WP4R_r2c1_text;
                textbox_WP4R_r2c2.Text = WP4R_r2c2_text;
            }
            else if (wallpanelModel == RemoteControlEnumType.WPVOL)
            {

            }
        }

        /// <summary>
        /// Writes a new name straight into the panel text box and the bar text box for the given
        /// index and the active function. The caption fields are not updated, so a later refresh
        /// shows the field values again. An index outside the model's cases matches nothing and
        /// changes nothing.
        /// </summary>
        private void Helper_UpdateSourceInXName(string name, int index)
        {
            // The trace goes to standard output, which is visible when the program runs with a
            // console or under a debugger.
            Console.WriteLine("Helper_UpdateSourceInXName: Name=" + name + " Index=" + index);
            if (wallpanelModel == RemoteControlEnumType.WP10)
            {
                // Update buttonbar text content
                switch (index)
                {
                    // Index 0 is cell r1c1 and bar entry In1. Exactly one branch below writes,
                    // chosen by the checked radio button.
                    case 0:
                        {
                            // IsChecked.Value reads the radio's nullable state directly, and the
                            // three branches together cover the three functions.
                            if (radioButton_Function_SourceSelection.IsChecked.Value == true)
                            {
                                textbox_WP10_r1c1.Text = name;
                                textBox_SourceIn1.Text = name;
                            }
                            else if (radioButton_Function_MasterVolumeControls.IsChecked.Value == true)
                            {
                                textbox_WP10_r1c1.Text = name;
                                textBox_VolumeControlIn1.Text = name;
                            }
                            else if (radioButton_Function_MessagePlayer.IsChecked.Value == true)
                            {
                                textbox_WP10_r1c1.Text = name;
                                textBox_MessageIn1.Text = name;
                            }
                            break;
                        }
                    case 1:
                        {
                            if (radioButton_Function_SourceSelection.IsChecked.Value == true)
                            {
                                textbox_WP10_r1c2.Text = name;
                                textBox_SourceIn2.Text = name;
                            }
                            else if (radioButton_Function_MasterVolumeControls.IsChecked.Value == true)
                            {
                                textbox_WP10_r1c2.Text = name;
                                textBox_VolumeControlIn2.Text = name;
                            }
                            else if (radioButton_Function_MessagePlayer.IsChecked.Value == true)
                            {
                                textbox_WP10_r1c2.Text = name;
                                textBox_MessageIn2.Text = name;
                            }
                            break;
                        }
                    case 2:
                        {
                            if (radioButton_Function_SourceSelection.IsChecked.Value == true)
                            {
                                textbox_WP10_r2c1.Text = name;
                                textBox_SourceIn3.Text = name;
                            }
                            else if (radioButton_Function_MasterVolumeControls.IsChecked.Value == true)
                            {
                                textbox_WP10_r2c1.Text = name;
                                textBox_VolumeControlIn3.Text = name;
                            }
                            else if (radioButton_Function_MessagePlayer.IsChecked.Value == true)
                            {
                                textbox_WP10_r2c1.Text = name;
                                textBox_MessageIn3.Text = name;
                            }
                            break;
                        }
                    case 3:
                        {
                            if (radioButton_Function_SourceSelection.IsChecked.Value == true)
                            {
                                textbox_WP10_r2c2.Text = name;
                                textBox_SourceIn4.Text = name;
                            }
                            else if (radioButton_Function_MasterVolumeControls.IsChecked.Value == true)
                            {
                                textbox_WP10_r2c2.Text = name;
                                textBox_VolumeControlIn4.Text = name;
                            }
                            else if (radioButton_Function_MessagePlayer.IsChecked.Value == true)
                            {
                                textbox_WP10_r2c2.Text = name;
                                textBox_MessageIn4.Text = name;
                            }
                            break;
                        }
                    // For indexes 4 and 5 the volume branch writes nothing, since volume mode has
                    // only four zones and hides row 3.
                    case 4:
                        {
                            if (radioButton_Function_SourceSelection.IsChecked.Value == true)
                            {
                                textbox_WP10_r3c1.Text = name;
                                textBox_SourceIn5.Text = name;
                            }
                            else if (radioButton_Function_MasterVolumeControls.IsChecked.Value == true)
                            {
                            }
                            else if (radioButton_Function_MessagePlayer.IsChecked.Value == true)
                            {
                                textbox_WP10_r3c1.Text = name;
                                textBox_MessageIn5.Text = name;
                            }
                            break;
                        }
                    case 5:
                        {
                            if (radioButton_Function_SourceSelection.IsChecked.Value == true)
                            {
                                textbox_WP10_r3c2.Text = name;
                                textBox_SourceIn6.Text = name;
                            }
                            else if (radioButton_Function_MasterVolumeControls.IsChecked.Value == true)
                            {
                            }
                            else if (radioButton_Function_MessagePlayer.IsChecked.Value == true)
                            {
                                textbox_WP10_r3c2.Text = name;
                                textBox_MessageIn6.Text = name;
                            }
                            break;
                        }
                }
            }
            else if (wallpanelModel == RemoteControlEnumType.WP4R)
            {
                // Update buttonbar text content
                switch (index)
                {
                    // WP4R accepts only indexes 0 to 3, matching its four cells. Any other value
                    // falls through the switch with no effect.
                    case 0:
                        {
                            if (radioButton_Function_SourceSelection.IsChecked.Value == true)
                            {
                                textbox_WP4R_r1c1.Text = name;
                                textBox_SourceIn1.Text = name;
                            }
                            else if (radioButton_Function_MasterVolumeControls.IsChecked.Value == true)
                            {
                                textbox_WP4R_r1c1.Text = name;
                                textBox_VolumeControlIn1.Text = name;
                            }
                            else if (radioButton_Function_MessagePlayer.IsChecked.Value == true)
                            {
                                textbox_WP4R_r1c1.Text = name;
                                textBox_MessageIn1.Text = name;
                            }
                            break;
                        }
                    case 1:
                        {
                            if (radioButton_Function_SourceSelection.IsChecked.Value == true)
                            {
                                textbox_WP4R_r1c2.Text = name;
                                textBox_SourceIn2.Text = name;
                            }
                            else if (radioButton_Function_MasterVolumeControls.IsChecked.Value == true)
                            {
                                textbox_WP4R_r1c2.Text = name;
                                textBox_VolumeControlIn2.Text = name;
                            }
                            else if (radioButton_Function_MessagePlayer.IsChecked.Value == true)
                            {
                                textbox_WP4R_r1c2.Text = name;
                                textBox_MessageIn2.Text = name;
                            }
                            break;
                        }
                    case 2:
                        {
                            if (radioButton_Function_SourceSelection.IsChecked.Value == true)
                            {
                                textbox_WP4R_r2c1.Text = name;
                                textBox_SourceIn3.Text = name;
                            }
                            else if (radioButton_Function_MasterVolumeControls.IsChecked.Value == true)
                            {
                                textbox_WP4R_r2c1.Text = name;
                                textBox_VolumeControlIn3.Text = name;
                            }
                            else if (radioButton_Function_MessagePlayer.IsChecked.Value == true)
                            {
                                textbox_WP4R_r2c1.Text = name;
                                textBox_MessageIn3.Text = name;
                            }
                            break;
                        }
                    case 3:
                        {
                            if (radioButton_Function_SourceSelection.IsChecked.Value == true)
                            {
                                textbox_WP4R_r2c2.Text = name;
                                textBox_SourceIn4.Text = name;
                            }
                            else if (radioButton_Function_MasterVolumeControls.IsChecked.Value == true)
                            {
                                textbox_WP4R_r2c2.Text = name;
                                textBox_VolumeControlIn4.Text = name;
                            }
                            else if (radioButton_Function_MessagePlayer.IsChecked.Value == true)
                            {
                                textbox_WP4R_r2c2.Text = name;
                                textBox_MessageIn4.Text = name;
                            }
                            break;
                        }
                }

            }
            else if (wallpanelModel == RemoteControlEnumType.WPVOL)
            {
                // Update buttonbar text content
                switch (index)
                {
                    case 0:
                        {
                            if (radioButton_Function_SourceSelection.IsChecked.Value == true)
                            {
                                textbox_WP4R_r1c1.Text = name;
                                textBox_SourceIn1.Text = name;
                            }
                            else if (radioButton_Function_MasterVolumeControls.IsChecked.Value == true)
                            {
                                textbox_WP4R_r1c1.Text = name;
                                textBox_VolumeControlIn1.Text = name;
                            }
                            else if (radioButton_Function_MessagePlayer.IsChecked.Value == true)
                            {
                                textbox_WP4R_r1c1.Text = name;
                                textBox_MessageIn1.Text = name;
                            }
                            break;
                        }
                    case 1:
                        {
                            if (radioButton_Function_SourceSelection.IsChecked.Value == true)
                            {
                                textbox_WP4R_r1c2.Text = name;
                                textBox_SourceIn2.Text = name;
                            }
                            else if (radioButton_Function_MasterVolumeControls.IsChecked.Value == true)
                            {
                                textbox_WP4R_r1c2.Text = name;
                                textBox_VolumeControlIn2.Text = name;
                            }
                            else if (radioButton_Function_MessagePlayer.IsChecked.Value == true)
                            {
                                textbox_WP4R_r1c2.Text = name;
                                textBox_MessageIn2.Text = name;
                            }
                            break;
                        }
                    case 2:
                        {
                            if (radioButton_Function_SourceSelection.IsChecked.Value == true)
                            {
                                textbox_WP4R_r2c1.Text = name;
                                textBox_SourceIn3.Text = name;
                            }
                            else if (radioButton_Function_MasterVolumeControls.IsChecked.Value == true)
                            {
                                textbox_WP4R_r2c1.Text = name;
                                textBox_VolumeControlIn3.Text = name;
                            }
                            else if (radioButton_Function_MessagePlayer.IsChecked.Value == true)
                            {
                                textbox_WP4R_r2c1.Text = name;
                                textBox_MessageIn3.Text = name;
                            }
                            break;
                        }
                    case 3:
                        {
                            if (radioButton_Function_SourceSelection.IsChecked.Value == true)
                            {
                                textbox_WP4R_r2c2.Text = name;
                                textBox_SourceIn4.Text = name;
                            }
                            else if (radioButton_Function_MasterVolumeControls.IsChecked.Value == true)
                            {
                                textbox_WP4R_r2c2.Text = name;
                                textBox_VolumeControlIn4.Text = name;
                            }
                            else if (radioButton_Function_MessagePlayer.IsChecked.Value == true)
                            {
                                textbox_WP4R_r2c2.Text = name;
                                textBox_MessageIn4.Text = name;
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// When the prompt returns true for the Yes/No question, the window closes. Otherwise it
        /// stays open with all edits intact.
        /// </summary>
        private void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindowHelper.Helper_Popup_ShowPromptMessage("This will overwrite the current configuration in the wallpanel.\nDo you wish to continue?", "Save Configuration", DialogBoxes.PromptPopupWindowButtonEnum.YesNo))
            {
                Close();
            }

        }

        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes without any further step, so the captions held in the fields and text boxes
            // go away with the window.
            Close();
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove may be called only while the left mouse button is down, because it throws
            // otherwise. The guard lets other buttons pass without moving the window.
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }

        /// <summary>
        /// Toggles one message input-output route button between its active and inactive styles.
        /// The handler takes RoutedEventArgs yet is attached to PreviewMouseDown, which works
        /// through delegate parameter contravariance, since MouseButtonEventArgs derives from
        /// RoutedEventArgs.
        /// </summary>
        private void Button_MessagesInXOutY_Click(object sender, RoutedEventArgs e)
        {
            Console.WriteLine($"Button_MessagesInXOutY_Clicked");
            var button = sender as Button;
            string tag = button.Tag.ToString();
            int indexX = 0;
            int indexY = 0;
            // The tag must be exactly two digits, message then output. For example, tag "34" gives
            // indexX 3 and indexY 4.
            if (tag.Length == 2)
            {
                indexX = int.Parse(tag.Substring(0, 1));
                indexY = int.Parse(tag.Substring(1, 1));
            }
            else
            {
                // A tag of any other length returns before the style changes, so such a button
                // never toggles.
                return;
            }

            // The style is compared by reference with the one in this window's Resources. A button
            // whose style is anything other than the active style, including its initial one,
            // becomes active on its first click.
            if (button.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                button.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            }
            else
            {
                button.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
            }
        }

        /// <summary>
        /// Opens the file storage dialog for one message input. The button's Tag travels to the
        /// dialog as Data, and the chosen file comes back through
        /// Button_Messages_BrowseFile_CallbackHandler.
        /// </summary>
        private void Button_FileSelectInX_Click(object sender, RoutedEventArgs e)
        {
            var fileStorageWindow = new FileStorageWindow();
            if ((fileStorageWindow == null) || (!fileStorageWindow.IsLoaded))
            {
                fileStorageWindow = new FileStorageWindow();
                fileStorageWindow.ShowInTaskbar = true;
                fileStorageWindow.Owner = Application.Current.MainWindow;
                // Data carries the message input index as a string. The callback receives an index
                // string as buttonIndex and parses it to choose which captions to update.
                fileStorageWindow.Data = (sender as Button).Tag.ToString();
                fileStorageWindow.performSaveFileName = new Action<RepoConfig.File_Properties, string, ComboBox>(Button_Messages_BrowseFile_CallbackHandler);
                // UpdateFormValues on the dialog runs after Data and the callback are set, which
                // lets it take them into account before the dialog appears.
                fileStorageWindow.UpdateFormValues();
                fileStorageWindow.ShowDialog();
            }
            else
            {
                // Window already open, set focus
                fileStorageWindow.Activate();
            }

        }

        /// <summary>
        /// Turns the chosen file into a caption and writes it through Helper_UpdateSourceInXName
        /// under the parsed index. In message mode, index 2 updates cell r2c1 and MessageIn3.
        /// </summary>
        private void Button_Messages_BrowseFile_CallbackHandler(RepoConfig.File_Properties fileprop, string buttonIndex, ComboBox cb)
        {
            Console.WriteLine("Selected file name is: " + fileprop.filename);

            String name = "";
            int index = 0;

            // A buttonIndex that does not parse leaves index 0, so the name lands on the first
            // entry.
            int.TryParse(buttonIndex, out index);
            // An empty file name means nothing was picked, and the entry shows the fixed text "No
            // file selected" instead of an empty caption.
            if(fileprop.filename == string.Empty)
            {
                name = "No file selected";
            }
            else
            {
                // The caption joins name and type with a dot. For example, filename "chime" and
                // filetype "wav" give "chime.wav".
                name = fileprop.filename + "." + fileprop.filetype;
            }

            Helper_UpdateSourceInXName(name, index);
        }

        //
        // Enum to Boolean Converter
        // 
        public class EnumToBooleanConverter : System.Windows.Data.IValueConverter
        {
            /// <summary>
            /// The binding's value and the converter parameter are compared with Equals, so the
            /// result is true only when the parameter is of the same type as the bound enum value
            /// and equals it. The binding can therefore mark one radio button as checked for one
            /// enum member.
            /// </summary>
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return value.Equals(parameter);
            }

            /// <summary>
            /// A true from a checked radio button writes the parameter back as the new value. A
            /// false returns Binding.DoNothing, so a radio button being unchecked never overwrites
            /// the source property.
            /// </summary>
            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return value.Equals(true) ? parameter : Binding.DoNothing;
            }
        }

        //
        // UserDataContext 
        // 
        public class UserDataContext
        {
            /// <summary>
            /// Property exposed to XAML through the window's DataContext. Nothing in this file
            /// reads or writes it.
            /// </summary>
            public PelteNia.Wallpanels.WallpanelsFunctionType wallpanelsFunctionType { get; set; }
        }
    }

}
