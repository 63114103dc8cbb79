/*
 * Keeps the active configuration repository in step with the audio controls, handles the title-bar
 * buttons, and drives periodic status polling while a device is connected. Each audio handler
 * first calls Helper_SetAudioDirtyFlag, then copies the control's value into an ActiveRepo field,
 * picked by the control's Tag where several controls share a handler, and reports an unknown tag
 * or a failed read in an alert popup. StartUpdater and StopUpdater create and discard the Updater
 * and set blockUpdate, which the callbacks check before running work on the UI thread through
 * Dispatcher.Invoke. The connection callback tests the device only on every third tick and ends
 * the session after a run of failed tests. The status callback refreshes the sixteen wallpanel
 * online flags, either through a console query or from the RS485 slave list.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


using Xceed.Wpf.Toolkit;

using PelteNia.Repository;
using static PelteNia.Repository.RepoConfig;
using PelteNia.DialogBoxes;
using System.Windows.Automation;
using System.Security.Policy;
using ToggleSwitch;
using System.Data.Common;
using static PelteNia.Repository.RepoManagement;
using System.ServiceProcess;
using System.Windows.Interop;
using Microsoft.Win32;
using System.Buffers.Text;
using Newtonsoft.Json.Linq;
using System.Windows.Threading;
using System.Linq.Expressions;
using System.Collections.Concurrent;
using static PelteNia.MainWindow;
using Screen = System.Windows.Forms.Screen;

namespace PelteNia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The Tag carries the zone letter A to D. The dirty flag is set before anything is parsed,
        /// so a failed read or an unknown tag still marks the audio settings as changed.
        /// </summary>
        private void CheckBox_LockZoneX_Checked(object sender, RoutedEventArgs e)
        {
            Helper_SetAudioDirtyFlag();
            try
            {
                CheckBox parsingObject = sender as CheckBox;
                // A missing Tag makes ToString throw here, and the catch below reports that as a
                // parse failure.
                String switchValue = parsingObject.Tag.ToString();
                switch (switchValue)
                {
                    case "A":
                        // IsChecked is a nullable bool. An indeterminate box makes .Value throw,
                        // which lands in the catch and leaves the stored lock unchanged.
                        ActiveRepo.LockOutput_ZoneA = parsingObject.IsChecked.Value;
                        break;
                    case "B":
                        ActiveRepo.LockOutput_ZoneB = parsingObject.IsChecked.Value;
                        break;
                    case "C":
                        ActiveRepo.LockOutput_ZoneC = parsingObject.IsChecked.Value;
                        break;
                    case "D":
                        ActiveRepo.LockOutput_ZoneD = parsingObject.IsChecked.Value;
                        break;
                    default:
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in CheckBox_LockZoneX_Checked switch param. Param is: " + switchValue.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                        break;
                }

            }
            catch(Exception exception)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to parse value in CheckBox_LockZoneX_Checked. Error is: " + exception.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
            }
        }

        /// <summary>
        /// Only one field is involved, so no Tag is read. A null sender or an indeterminate box is
        /// reported by the catch.
        /// </summary>
        private void CheckBox_EnablePagingInTonesMode_Checked(object sender, RoutedEventArgs e)
        {
            Helper_SetAudioDirtyFlag();
            try
            {
                CheckBox parsingObject = sender as CheckBox;
                ActiveRepo.EnablePagingInTonesMode = parsingObject.IsChecked.Value;
            }
            catch (Exception exception)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to parse value in CheckBox_EnablePagingInTonesMode_Checked. Error is: " + exception.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
            }
        }

        /// <summary>
        /// DoubleUpDown.Value is nullable. An empty box makes Value.Value throw, and the catch
        /// reports it without touching the stored volume. The double is narrowed to float for the
        /// repository field.
        /// </summary>
        private void UpDown_ToneGenVolume_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            Helper_SetAudioDirtyFlag();
            try
            {
                DoubleUpDown parsingObject = sender as DoubleUpDown;
                ActiveRepo.ToneGenerator_Volume = (float)(parsingObject.Value.Value);
            }
            catch (Exception exception)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in UpDown_ToneGenVolume_ValueChanged. Error is: " + exception.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
            }
        }

        private void UpDown_PagingVolume_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            Helper_SetAudioDirtyFlag();
            try
            {
                DoubleUpDown parsingObject = sender as DoubleUpDown;
                ActiveRepo.Paging_Volume_Level = (float)(parsingObject.Value.Value);
            }
            catch (Exception exception)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in UpDown_PagingVolume_ValueChanged. Error is: " + exception.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
            }
        }

        /// <summary>
        /// The Tag is a zone letter followed by an input number; for example, "C2" sets
        /// Priority_Enable_In2_ZoneC. The sender and Tag are read outside the try, so a missing Tag
        /// here is not turned into an alert.
        /// </summary>
        private void Toggle_Enable_ZoneXInY_Checked(object sender, RoutedEventArgs e)
        {
            Helper_SetAudioDirtyFlag();
            HorizontalToggleSwitch parsingObject = sender as HorizontalToggleSwitch;
            String switchValue = parsingObject.Tag.ToString();
            try
            {
                switch (switchValue)
                {
                    case "A1":
                        // HorizontalToggleSwitch.IsChecked is a plain bool, so it is assigned
                        // directly with no null handling.
                        ActiveRepo.Priority_Enable_In1_ZoneA = parsingObject.IsChecked;
                        break;
                    case "A2":
                        ActiveRepo.Priority_Enable_In2_ZoneA = parsingObject.IsChecked;
                        break;
                    case "B1":
                        ActiveRepo.Priority_Enable_In1_ZoneB = parsingObject.IsChecked;
                        break;
                    case "B2":
                        ActiveRepo.Priority_Enable_In2_ZoneB = parsingObject.IsChecked;
                        break;
                    case "C1":
                        ActiveRepo.Priority_Enable_In1_ZoneC = parsingObject.IsChecked;
                        break;
                    case "C2":
                        ActiveRepo.Priority_Enable_In2_ZoneC = parsingObject.IsChecked;
                        break;
                    case "D1":
                        ActiveRepo.Priority_Enable_In1_ZoneD = parsingObject.IsChecked;
                        break;
                    case "D2":
                        ActiveRepo.Priority_Enable_In2_ZoneD = parsingObject.IsChecked;
                        break;
                    default:
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in Toggle_Enable_LocalIn_ZoneX_Checked switch param. Param is: " + switchValue.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                        break;
                }

            }
            catch (Exception exception)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to parse value in Toggle_Enable_LocalIn_ZoneX_Checked. Error is: " + exception.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
            }
        }

        /// <summary>
        /// The Tag is the zone letter A to D, and each case writes that zone's LocalInput_Enable
        /// field.
        /// </summary>
        private void Toggle_Enable_LocalIn_ZoneX_Checked(object sender, RoutedEventArgs e)
        {
            Helper_SetAudioDirtyFlag();
            HorizontalToggleSwitch parsingObject = sender as HorizontalToggleSwitch;
            String switchValue = parsingObject.Tag.ToString();
            try
            {
                switch (switchValue)
                {
                    case "A":
                        ActiveRepo.LocalInput_Enable_ZoneA = parsingObject.IsChecked;
                        break;
                    case "B":
                        ActiveRepo.LocalInput_Enable_ZoneB = parsingObject.IsChecked;
                        break;
                    case "C":
                        ActiveRepo.LocalInput_Enable_ZoneC = parsingObject.IsChecked;
                        break;
                    case "D":
                        ActiveRepo.LocalInput_Enable_ZoneD = parsingObject.IsChecked;
                        break;
                    default:
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in Toggle_Enable_LocalIn_ZoneX_Checked switch param. Param is: " + switchValue.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                        break;
                }

            }
            catch (Exception exception)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to parse value in Toggle_Enable_LocalIn_ZoneX_Checked. Error is: " + exception.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
            }
        }

        /// <summary>
        /// The Tag is zero-based: "0" sets LockInput_In1 and "1" sets LockInput_In2. Any other
        /// value only raises the alert.
        /// </summary>
        private void Toggle_Enable_Lock_InputX_Checked(object sender, RoutedEventArgs e)
        {
            Helper_SetAudioDirtyFlag();
            HorizontalToggleSwitch parsingObject = sender as HorizontalToggleSwitch;
            String switchValue = parsingObject.Tag.ToString();
            try
            {
                switch (switchValue)
                {
                    case "0":
                        ActiveRepo.LockInput_In1 = parsingObject.IsChecked;
                        break;
                    case "1":
                        ActiveRepo.LockInput_In2 = parsingObject.IsChecked;
                        break;
                    default:
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in Toggle_Enable_Lock_InputX_Checked switch param. Param is: " + switchValue.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                        break;
                }

            }
            catch (Exception exception)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to parse value in Toggle_Enable_Lock_InputX_Checked. Error is: " + exception.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
            }
        }

        /// <summary>
        /// There is no Tag and no try block. The switch state is copied straight into
        /// Paging_Chime_Enable.
        /// </summary>
        private void Toggle_Enable_PagingChime_Checked(object sender, RoutedEventArgs e)
        {
            Helper_SetAudioDirtyFlag();
            HorizontalToggleSwitch parsingObject = sender as HorizontalToggleSwitch;
            ActiveRepo.Paging_Chime_Enable = parsingObject.IsChecked;
        }

        /// <summary>
        /// On selects PriorityMode_In1AndIn2 and off selects PriorityMode_In1ThenIn2, so the switch
        /// always leaves exactly one of the two modes set.
        /// </summary>
        private void Toggle_Enable_PriorityMode_Checked(object sender, RoutedEventArgs e)
        {
            Helper_SetAudioDirtyFlag();
            if ((sender as HorizontalToggleSwitch).IsChecked)
            {
                ActiveRepo.Type_PriorityMode.PriorityModeEnum = PriorityModeEnum.PriorityMode_In1AndIn2;
            }
            else
            {
                ActiveRepo.Type_PriorityMode.PriorityModeEnum = PriorityModeEnum.PriorityMode_In1ThenIn2;
            }
        }

        /// <summary>
        /// The control is cast before the try so that the catch can still reach it and reset it.
        /// The Tag names zone A to D, and each per-case cast yields the same object as
        /// failParsingObject.
        /// </summary>
        private void UpDown_PagingOffset_ZoneX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            Helper_SetAudioDirtyFlag();
            DoubleUpDown failParsingObject = sender as DoubleUpDown;
            String switchValue = failParsingObject.Tag.ToString();
            try
            {
                switch (switchValue)
                {
                    case "A":
                        DoubleUpDown AparsingObject = sender as DoubleUpDown;
                        ActiveRepo.Paging_Offset_ZoneA = (float)(AparsingObject.Value.Value);
                        break;
                    case "B":
                        DoubleUpDown BparsingObject = sender as DoubleUpDown;
                        ActiveRepo.Paging_Offset_ZoneB = (float)(BparsingObject.Value.Value);
                        break;
                    case "C":
                        DoubleUpDown CparsingObject = sender as DoubleUpDown;
                        ActiveRepo.Paging_Offset_ZoneC = (float)(CparsingObject.Value.Value);
                        break;
                    case "D":
                        DoubleUpDown DparsingObject = sender as DoubleUpDown;
                        ActiveRepo.Paging_Offset_ZoneD = (float)(DparsingObject.Value.Value);
                        break;
                    default:
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in UpDown_PagingOffset_ZoneX_ValueChanged switch param. Param is: " + switchValue.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                        break;
                }

            }
            catch (Exception exception)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to parse value in UpDown_PagingOffset_ZoneX_ValueChanged. Error is: " + exception.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                // If this changes the value, for example when an empty box was null, ValueChanged
                // fires again. The handler then runs with 0 and stores 0 as that zone's offset.
                failParsingObject.Value = 0;
            }
        }

        private void UpDown_PagingChimeLevel_Chime_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            Helper_SetAudioDirtyFlag();
            try
            {
                DoubleUpDown parsingObject = sender as DoubleUpDown;
                ActiveRepo.Paging_Chime_Level = (float)(parsingObject.Value.Value);
            }
            catch (Exception exception)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in UpDown_PagingChimeLevel_Chime_ValueChanged. Error is: " + exception.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
            }
        }

        /// <summary>
        /// The Tag indexes six offsets, 0 to 5: Evac, Alert, Intruder, Bell, Chime and Message. The
        /// first five follow the order of PriorityTones. For example, Tag "3" writes
        /// ToneGenerator_Offset_Bell.
        /// </summary>
        private void UpDown_ToneGenOffset_X_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            Helper_SetAudioDirtyFlag();
            DoubleUpDown failParsingObject = sender as DoubleUpDown;
            String switchValue = failParsingObject.Tag.ToString();
            try
            {
                switch (switchValue)
                {
                    case "0":
                        DoubleUpDown parsingObject0 = sender as DoubleUpDown;
                        ActiveRepo.ToneGenerator_Offset_Evac = (float)(parsingObject0.Value.Value);
                        break;
                    case "1":
                        DoubleUpDown parsingObject1 = sender as DoubleUpDown;
                        ActiveRepo.ToneGenerator_Offset_Alert = (float)(parsingObject1.Value.Value);
                        break;
                    case "2":
                        DoubleUpDown parsingObject2 = sender as DoubleUpDown;
                        ActiveRepo.ToneGenerator_Offset_Intruder = (float)(parsingObject2.Value.Value);
                        break;
                    case "3":
                        DoubleUpDown parsingObject3 = sender as DoubleUpDown;
                        ActiveRepo.ToneGenerator_Offset_Bell = (float)(parsingObject3.Value.Value);
                        break;
                    case "4":
                        DoubleUpDown parsingObject4 = sender as DoubleUpDown;
                        ActiveRepo.ToneGenerator_Offset_Chime = (float)(parsingObject4.Value.Value);
                        break;
                    case "5":
                        DoubleUpDown parsingObject5 = sender as DoubleUpDown;
                        ActiveRepo.ToneGenerator_Offset_Message = (float)(parsingObject5.Value.Value);
                        break;
                    default:
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in UpDown_ToneGenOffset_X_ValueChanged switch param. Param is: " + switchValue.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                        break;
                }

            }
            catch (Exception exception)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to parse value in UpDown_ToneGenOffset_X_ValueChanged. Error is: " + exception.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                // As with the paging offsets, a changed value re-enters this handler, so the tone
                // selected by the Tag ends up stored as 0.
                failParsingObject.Value = 0;
            }
        }

        /// <summary>
        /// Checked fires only for the radio button that becomes checked, so one handler serves the
        /// whole pair. Only Tag "0" means post-master; any other tag selects pre-master.
        /// </summary>
        private void RadioButton_PriorityVol_Checked(object sender, RoutedEventArgs e)
        {
            Helper_SetAudioDirtyFlag();
            if ((sender as RadioButton).Tag.ToString() == "0")
            {
                ActiveRepo.Type_PriorityVolume.PriorityVolumeEnum = PriorityVolumeEnum.PriorityVolume_PostMaster;
            }
            else
            {
                ActiveRepo.Type_PriorityVolume.PriorityVolumeEnum = PriorityVolumeEnum.PriorityVolume_PreMaster;
            }
        }

        private void RadioButton_PriorityPaging_Checked(object sender, RoutedEventArgs e)
        {
            Helper_SetAudioDirtyFlag();
            if ((sender as RadioButton).Tag.ToString() == "0")
            {
                // Tag "0" gives priority over paging; any other tag gives paging over priority.
                ActiveRepo.Type_PriorityPrecedence.PriorityPrecedenceEnum = PriorityPrecedenceEnum.PriorityPrecedence_PriorityOverPaging;
            }
            else
            {
                ActiveRepo.Type_PriorityPrecedence.PriorityPrecedenceEnum = PriorityPrecedenceEnum.PriorityPrecedence_PagingOverPriority;
            }
        }

        private void RadioButton_PagingVol_Checked(object sender, RoutedEventArgs e)
        {
            Helper_SetAudioDirtyFlag();
            if ((sender as RadioButton).Tag.ToString() == "0")
            {
                // Tag "0" sets paging volume post-master; any other tag sets it pre-master.
                ActiveRepo.Type_PagingVolume.PagingVolumeEnum = PagingVolumeEnum.PagingVolume_PostMaster;
            }
            else
            {
                ActiveRepo.Type_PagingVolume.PagingVolumeEnum = PagingVolumeEnum.PagingVolume_PreMaster;
            }
        }

        private void RadioButton_MixerExclusiveMode_Checked(object sender, RoutedEventArgs e)
        {
            Helper_SetAudioDirtyFlag();
            if ((sender as RadioButton).Tag.ToString() == "0")
            {
                // Tag "0" selects mixer mode; any other tag selects matrix mode.
                ActiveRepo.Type_SourceSelection.SourceSelectionEnum = SourceSelectionEnum.SourceSelection_MixerMode;
            }
            else
            {
                ActiveRepo.Type_SourceSelection.SourceSelectionEnum = SourceSelectionEnum.SourceSelection_MatrixMode;
            }
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so the empty catch turns right or
            // middle clicks on the banner into no-ops.
            try { DragMove(); }
            catch { }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            // The window closes only when the prompt returns true. Any other answer leaves the
            // application running with its configuration intact.
            bool userInput = MainWindowHelper.Helper_Popup_ShowPromptMessage("The existing local configuration will be removed.\nAre you sure to exit?", "Information", PromptPopupWindowButtonEnum.YesNo);
            if (userInput == true)
            {
                Close();
            }
        }

        private void Button_Minimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Minimized;
        }

        /// <summary>
        /// Fits a 1000 by 808 frame, in WPF units, into the working area of the monitor that
        /// currently holds the window, keeping that ratio, and then centres it there. Screen
        /// reports device pixels, and TransformFromDevice M11 and M22 scale widths and heights into
        /// WPF units; at 150% display scaling both are 1/1.5.
        /// </summary>
        private void Button_Restore_Click(object sender, RoutedEventArgs e)
        {
            WindowInteropHelper helper = new WindowInteropHelper(Window.GetWindow(this));
            Screen screen = Screen.FromHandle(helper.Handle);

            var fromDevice = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice;
            int workingWidthWindow = (int)(screen.WorkingArea.Width * fromDevice.M11);
            int workingHeightWindow = (int)(screen.WorkingArea.Height * fromDevice.M22);

            // These log the raw pixel size of the working area, not the converted unit values used
            // below.
            Console.WriteLine("Current monitor is " + screen.DeviceName);
            Console.WriteLine("Current monitor width = " + screen.WorkingArea.Width.ToString());
            Console.WriteLine("Current monitor height = " + screen.WorkingArea.Height.ToString());

            //1000 WIDE X 808 HIGH
            if (workingWidthWindow < 1000)
            {
                // Width is checked first. For example, an 800-unit-wide working area gives 800 by
                // 646, because 800 * 808 / 1000 = 646.4 and the int division truncates it.
                this.Width = workingWidthWindow;
                this.Height = (workingWidthWindow * 808) / 1000;
            }
            else if (workingHeightWindow < 808)
            {
                // Example: a 1920 by 1040 pixel working area at 150% gives 1280 by 693 units. The
                // width passes, but 693 < 808, so the window becomes 857 by 693, since 693 * 1000
                // / 808 truncates to 857.
                this.Width = (workingHeightWindow * 1000) / 808;
                this.Height = workingHeightWindow;
            }
            else
            {
                this.Width = 1000;
                this.Height = 808;
            }

            // Centring is done inside the working area, and the area's own top-left offset, also
            // converted to units, is added. This places the window correctly on a monitor that
            // lies right of or below the primary one.
            this.Top = (workingHeightWindow / 2) - (this.Height / 2) + screen.WorkingArea.Top * fromDevice.M22;
            this.Left = (workingWidthWindow / 2) - (this.Width / 2) + screen.WorkingArea.Left * fromDevice.M11;
        }

        private void Button_Manual_Click(object sender, RoutedEventArgs e)
        {
            // Only the BRINOBEX device type has a manual to open; for any other DEVICETYPE the
            // click does nothing.
            if (DEVICETYPE == DeviceTypeEnum.BRINOBEX)
            {
                // UseShellExecute hands the address to the shell, which opens it in the default
                // handler instead of trying to run it as an executable.
                var processInfo = Process.Start(new ProcessStartInfo("https://docs.vendor.example/website/Zoning/BRINOBEX-Manual.pdf") { UseShellExecute = true });
            }
        }

        private void Button_Website_Click(object sender, RoutedEventArgs e)
        {
            var processInfo = Process.Start(new ProcessStartInfo("http://www.vendor.example") { UseShellExecute = true });
        }

        private void Button_About_Click(object sender, RoutedEventArgs e)
        {
            // Keeps at most one About window. A new one is built when none exists or the previous
            // one has been closed and unloaded; otherwise the open one is brought to the front.
            if (AboutSubWindow == null || !AboutSubWindow.IsLoaded)
            {
                AboutSubWindow = new AboutWindow();
                AboutSubWindow.ShowInTaskbar = false;
                // Making the main window the owner keeps the About window above it and closes it
                // together with the main window.
                AboutSubWindow.Owner = Application.Current.MainWindow;
                AboutSubWindow.UpdateFormValues();
                AboutSubWindow.Show();
            }
            else
            {
                AboutSubWindow.Activate();
            }
        }

        private void Button_ConnectionHelp_Click(object sender, RoutedEventArgs e)
        {
            if (ConnectionHelpSubWindow == null || !ConnectionHelpSubWindow.IsLoaded)
            {
                // ConnectionHelpWindow sizes itself in its constructor from
                // Application.Current.MainWindow, so this relies on the main window already being
                // a MainWindow with its final size.
                ConnectionHelpSubWindow = new ConnectionHelpWindow();
                ConnectionHelpSubWindow.ShowInTaskbar = false;
                ConnectionHelpSubWindow.Owner = Application.Current.MainWindow;
                ConnectionHelpSubWindow.Show();
            }
            else
            {
                ConnectionHelpSubWindow.Activate();
            }
        }

        /// <summary>
        /// Every open About, serial connection, name change, connection help, wallpanels and
        /// update-status window is closed before polling stops. If no device is connected, the
        /// handler ends there and leaves the updater stopped.
        /// </summary>
        private void Button_FirmwareUpdate_Click(object sender, RoutedEventArgs e)
        {
            //close other windows
            foreach (AboutWindow otherWindow in Application.Current.Windows.OfType<AboutWindow>())
            {
                otherWindow.Close();
            }
            foreach (SerialConnectionWindow otherWindow in Application.Current.Windows.OfType<SerialConnectionWindow>())
            {
                otherWindow.Close();
            }
            foreach (NameChangeWindow otherWindow in Application.Current.Windows.OfType<NameChangeWindow>())
            {
                otherWindow.Close();
            }
            foreach (ConnectionHelpWindow otherWindow in Application.Current.Windows.OfType<ConnectionHelpWindow>())
            {
                otherWindow.Close();
            }
            foreach (WallpanelsWindow otherWindow in Application.Current.Windows.OfType<WallpanelsWindow>())
            {
                otherWindow.Close();
            }
            foreach (WallpanelUpdateStatusWindow otherWindow in Application.Current.Windows.OfType<WallpanelUpdateStatusWindow>())
            {
                otherWindow.Close();
            }

            // StopUpdater sets blockUpdate, so status and connection callbacks that arrive while
            // the firmware update runs return without doing anything.
            this.StopUpdater();
            if (this.MainWindow_DeviceIsConnectedFlag == true)
            {
                if (UpdateFirmware() == true)
                {
                    // A successful update restarts the session with false. Polling is not resumed
                    // here.
                    MainWindow_Initiate_Session(false);
                }
                else if (this.MainWindow_DeviceIsConnectedFlag == true)
                {
                    this.StartUpdater();
                }
            }
        }

        private void Button_RestoreDefaults_Click(object sender, RoutedEventArgs e)
        {
            if (RestoreDefaultsSubWindow == null || !RestoreDefaultsSubWindow.IsLoaded)
            {
                RestoreDefaultsSubWindow = new RestoreDefaultsWindow();
                RestoreDefaultsSubWindow.ShowInTaskbar = false;
                RestoreDefaultsSubWindow.Owner = Application.Current.MainWindow;
                // ShowDialog is modal, so this handler does not return until the restore-defaults
                // window closes.
                RestoreDefaultsSubWindow.ShowDialog();
            }
            else
            {
                RestoreDefaultsSubWindow.Activate();
            }
        }

        //Threaded update stuff
        public void StartUpdater()
        {
            // An Updater is built and started only when none exists, so repeated calls never
            // attach a second set of handlers. blockUpdate is cleared on every call.
            if(statusUpdater == null)
            {
                this.statusUpdater = new Updater();
                if (statusUpdater != null)
                {
                    // Only the connection and status events are wired. PerformConfigUpdate is not
                    // attached to this updater.
                    statusUpdater.performConnectionStatusUpdate += this.performConnectionStatusUpdate;
                    statusUpdater.performStatusUpdate += this.PerformStatusUpdate;
                    statusUpdater.Start();
                }
            }

            blockUpdate = false;
        }

        public void StopUpdater()
        {
            if (statusUpdater != null)
            {
                // The updater is stopped and dropped, so the next StartUpdater builds a fresh one.
                // blockUpdate is set even when no updater existed.
                statusUpdater.Stop();
                statusUpdater = null;
            }
            blockUpdate = true;
        }

        public void performConnectionStatusUpdate(object s, DataEventArgs e)
        {
            // After StopUpdater this returns at once, and the statusUpdater null check below
            // catches the same state.
            if (blockUpdate)
                return;

            if (statusUpdater != null)
            {
                // Dispatcher.Invoke runs the check synchronously on the UI thread, and the
                // updater's callback waits until it finishes.
                Dispatcher.Invoke(new Action(() =>
                {
                    PerformConnectionStatusChecker();
                }));
            }
        }

        public void PerformStatusUpdate(object s, DataEventArgs e)
        {
            if (blockUpdate)
                return;

            if (statusUpdater != null)
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    // The online flags are refreshed first, so UpdateUIElementVisibility reads the
                    // values just set.
                    UpdateRemotesStatus();
                    UpdateUIElementVisibility();
                }));

            }
        }

        public void PerformConfigUpdate(object s, DataEventArgs e)
        {
            if (blockUpdate)
                return;

            if (statusUpdater != null)
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    // PerformConfigUIUpdate does nothing beyond repeating the blockUpdate check.
                    PerformConfigUIUpdate();
                }));
            }
        }

        public void PerformConfigUIUpdate()
        {
            if (blockUpdate)
                return;
        }

        public void PerformConnectionStatusChecker()
        {
            if (statusUpdater != null)
            {
                // Spreads the device test over ticks. The multiplier goes 0 to 1 on the first call
                // and 1 to 2 on the second, both of which return. On the third call it resets to 0
                // and the test runs, so one test happens per three calls.
                if (this.DeviceConnection_UpdateRequestMultiplier < 2)
                {
                    this.DeviceConnection_UpdateRequestMultiplier++;
                    return;
                }
                this.DeviceConnection_UpdateRequestMultiplier = 0;

                // Any successful test clears the failure counter, so only consecutive failures can
                // end the session.
                bool status = TestDeviceConnection();
                if (status == true)
                {
                    MainWindow_DeviceIsConnectedFlag = true;
                    DeviceConnection_Counter = 0;
                }
                else
                {
                    // The session ends only once the counter exceeds
                    // DeviceConnection_DebounceCount. If that count were 3, failures would take
                    // the counter 0 to 4, and the fifth consecutive failed test would disconnect;
                    // at one test per three calls, that is fifteen updater ticks.
                    if (DeviceConnection_Counter > DeviceConnection_DebounceCount)
                    {
                        MainWindow_DeviceIsConnectedFlag = false;

                        // The alert is shown before the session is torn down, so
                        // MainWindow_Deinit_Session runs after the user dismisses it.
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Device connection lost, please check the device connection and try again", "Error", PromptAlertWindowButtonEnum.Continue);
                        this.MainWindow_Deinit_Session();
                    }
                    else
                    {
                        DeviceConnection_Counter++;
                    }
                }
            }

        }

        private void UpdateRemotesStatus()
        {
            // In offline mode, all sixteen slots are marked offline and taken out of identify
            // mode, and no device query is made.
            if (OfflineModeFlag)
            {
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.properties.onlinestatus = false;
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.properties.onlinestatus = false;
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.properties.onlinestatus = false;
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.properties.onlinestatus = false;

                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.properties.onlinestatus = false;
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.properties.onlinestatus = false;
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.properties.onlinestatus = false;
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.properties.onlinestatus = false;

                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.properties.onlinestatus = false;
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.properties.onlinestatus = false;
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.properties.onlinestatus = false;
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.properties.onlinestatus = false;

                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.properties.onlinestatus = false;
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.properties.onlinestatus = false;
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.properties.onlinestatus = false;
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.properties.onlinestatus = false;

                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.properties.identifymode = false;
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.properties.identifymode = false;
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.properties.identifymode = false;
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.properties.identifymode = false;

                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.properties.identifymode = false;
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.properties.identifymode = false;
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.properties.identifymode = false;
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.properties.identifymode = false;

                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.properties.identifymode = false;
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.properties.identifymode = false;
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.properties.identifymode = false;
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.properties.identifymode = false;

                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.properties.identifymode = false;
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.properties.identifymode = false;
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.properties.identifymode = false;
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.properties.identifymode = false;

                return;
            }

            // The bool returned by GetRemotesStatus is discarded here.
            GetRemotesStatus();
        }

        /// <summary>
        /// Returns true on every path, including the early exit and after a caught exception.
        /// Callers learn the outcome only from the onlinestatus flags it sets.
        /// </summary>
        public bool GetRemotesStatus()
        {
            // While gMutexIsAvailable is false, the whole poll is skipped and every flag keeps its
            // previous value.
            if (this.gMutexIsAvailable == false)
            {
                return true;
            }

            Console.WriteLine("GetRemotesStatus");

            // The slots are listed A1 to D4, the same order as WallpanelZoneXEnum after ZZ.
            ZoneX_WallpanelY[] slaveComponents = new ZoneX_WallpanelY[]
            {
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1, ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2, ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3, ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4,
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1, ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2, ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3, ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4,
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1, ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2, ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3, ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4,
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1, ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2, ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3, ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4
            };

            try
            {
                // This runs once per poll, before any slot is examined. An exception here skips
                // the whole loop.
                RepoManagement.GetDeviceSlaveStatus();

                for (int indexer = 0; indexer < slaveComponents.Length; indexer++)
                {
                    // Slots with an empty folder name, or whose serial contains "XXX", are skipped
                    // along with the wait below, and their onlinestatus is left as it was.
                    if (slaveComponents[indexer].configurations.slaveFolderName != string.Empty && !slaveComponents[indexer].properties.serial.Contains("XXX"))
                    {
                        // Serials containing "FR" or "EW" are checked through the console with the
                        // slot's folder name, not against the RS485 list.
                        if (slaveComponents[indexer].properties.serial.Contains("FR") || slaveComponents[indexer].properties.serial.Contains("EW"))
                        {
                            //need to path the websocket online since RS485 can't detect it
                            String result = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console_NoErrorReporting("slave isinapp " + slaveComponents[indexer].configurations.slaveFolderName);
                            if (result == String.Empty)
                            {
                                // An empty console reply counts as offline; any non-empty reply,
                                // whatever its text, counts as online.
                                slaveComponents[indexer].properties.onlinestatus = false;
                            }
                            else
                            {
                                slaveComponents[indexer].properties.onlinestatus = true;
                            }
                        }
                        else
                        {
                            // Each RS485 entry whose serial matches exactly copies its isOnline to
                            // the slot. If no entry matches, the slot keeps its old value; if
                            // several match, the last one wins.
                            for (int inner = 0; inner < ActiveRepo.Device_Rs485.slaves.count; inner++)
                            {
                                if (slaveComponents[indexer].properties.serial == ActiveRepo.Device_Rs485.slave[inner].serial)
                                {
                                    slaveComponents[indexer].properties.onlinestatus = ActiveRepo.Device_Rs485.slave[inner].isOnline;
                                    Console.WriteLine("GetRemotesStatus: " + slaveComponents[indexer].properties.serial + " isOnline:" + slaveComponents[indexer].properties.onlinestatus.ToString());
                                }
                            }
                        }

                        // This runs with 100 after every slot that passed the filter, so a poll of
                        // all sixteen slots makes sixteen such waits, on the UI thread when
                        // reached through PerformStatusUpdate.
                        MainWindowHelper.Helper_WaitForXMilliSeconds(100);
                    }
                }

            }
            catch (Exception e)
            {
                // An exception in the middle of the loop leaves the slots after it with their old
                // flags, and the error is shown in an alert.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Unhandled exception during isonline query. Error is:" + e.Message.ToString(), "Attention", PromptAlertWindowButtonEnum.OK);
            }
            return true;
        }
    }
}
