/*
 * Hosts the wallpanel configuration control WPXX_UC for one zone slot and handles saving and
 * closing around it. The parent sets ActiveRemoteControlType and WallpanelZoneXEnum, then calls
 * UpdateFormValues, which hands both to the control, refreshes it and sets the title. Saving
 * validates the input, removes the slot's existing configuration and generates a new one,
 * reporting any error text. The control's wallpanelHasChangedFlag is the shared state that decides
 * whether closing prompts to save and whether the window then closes.
 */
#nullable disable
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Xceed.Wpf.Toolkit;
using PelteNia;
using PelteNia.DialogBoxes;
using static PelteNia.Repository.RepoConfig;

namespace PelteNia
{
    /// <summary>
    /// Interaction logic for WallpanelsWindow.xaml
    /// </summary>
    public partial class WallpanelsWindow : Window
    {
        /// <summary>
        /// Defaults to None and ZZ until the parent sets them; UpdateFormValues copies both into
        /// the control.
        /// </summary>
        public PelteNia.Repository.RemoteControlEnumType ActiveRemoteControlType
            = PelteNia.Repository.RemoteControlEnumType.None;
        public WallpanelZoneXEnum WallpanelZoneXEnum = WallpanelZoneXEnum.ZZ;

        public WallpanelsWindow()
        {
            InitializeComponent();

            // Scales to the main window's size at construction. For example, a 1024 x 832 main
            // window gives 860 x 676 here.
            this.Width = (Application.Current.MainWindow as MainWindow).Width * (860d) / (1024);
            this.Height = (Application.Current.MainWindow as MainWindow).Height * (690d - 14d) / (832);
        }

        /// <summary>
        /// Passes the active wallpanel to the user control and refreshes the form.
        /// </summary>
        public void UpdateFormValues()
        {
            // Assigned before the control's UpdateFormValues call, so that call runs with this
            // window's type and zone in place.
            WPXX_UC.ActiveRemoteControlType = ActiveRemoteControlType;
            WPXX_UC.WallpanelZoneX = WallpanelZoneXEnum;
            // Wallpanel_Index gets the enum name, e.g. "A1" for WallpanelZoneXEnum.A1, or "ZZ" if
            // the parent never set it.
            WPXX_UC.Wallpanel_Index = this.WallpanelZoneXEnum.ToString();
            WPXX_UC.UpdateFormValues();
            Helper_UpdateWindowTitle();
        }

        /// <summary>
        /// Re-activates the main window when this window closes.
        /// </summary>
        public void WindowClosingCallback(object sender, EventArgs e)
        {
            (Application.Current.MainWindow as MainWindow).Activate();
        }

        /// <summary>
        /// UI - Save button callback.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            // Check the Bluetooth settings of a WPBT before anything is removed
            if (!WPXX_UC.Helper_WPBT_VerifyAndValidateInputFields(WPXX_UC.ActiveRemoteControlType != PelteNia.Repository.RemoteControlEnumType.WPBT
                && WPXX_UC.ActiveRemoteControlType != PelteNia.Repository.RemoteControlEnumType.WPBT_EU))
            {
                // Returning here leaves the existing configuration untouched and the changed flag
                // set, so a close that prompted for this save keeps the window open.
                return;
            }

            // Remove existing configs
            string errRemove = WPXX_UC.Helper_RemoveExistingSlaveConfiguration();

            // Save new configs
            string errGenNew = WPXX_UC.Helper_ConfigFiles_GenerateFunctionalConfig();

            // Each helper returns an empty string on success. Generation runs even when removal
            // reported an error, and both messages are then shown together.
            if ((errRemove == string.Empty) && (errGenNew == string.Empty))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Wallpanel configuration has been saved successfully.",
                                                                        "Success",
                                                                        PromptAlertWindowButtonEnum.OK);
                // Clearing the flag is what lets Button_Exit_Click close after a prompted save.
                WPXX_UC.wallpanelHasChangedFlag = false;
            }
            else
            {
                // Trim drops the trailing newline when only one helper failed, e.g. a removal
                // error with an empty generation result.
                MainWindowHelper.Helper_Popup_ShowAlertMessage(("Wallpanel configuration could not be saved.\n\n" + errRemove + "\n" + errGenNew).Trim(),
                                                                        "Error",
                                                                        PromptAlertWindowButtonEnum.OK);
            }

        }

        /// <summary>
        /// UI - Top banner drag callback.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// UI - Close button callback with a user prompt if not saved.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            // An unchanged control closes at once. A changed one prompts: Yes saves and closes
            // only if the save cleared the flag, while No closes and discards the changes.
            if (WPXX_UC.wallpanelHasChangedFlag)
            {
                if (
                    MainWindowHelper.Helper_Popup_ShowPromptMessage(
                        "Wallpanel configuration has changed, do you wish to save the changes?\n\nNote: Selecting 'NO' will discard the changes.",
                        "Configuration has changed",
                        PromptPopupWindowButtonEnum.YesNo))
                {
                    Button_Save_Click(sender, e);
                    if (!WPXX_UC.wallpanelHasChangedFlag)
                    {
                        this.Close();
                    }
                }
                else
                {
                    this.Close();
                }
            }
            else
            {
                this.Close();
                return;
            }
        }

        /// <summary>
        /// Keeps the keyboard focus on the spinned control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoubleUpDown_Spinned(object sender, SpinEventArgs e)
        {
            // Queued at Background priority so it runs after the spin has been handled; focus is
            // then cleared and put back on the spinner.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                Keyboard.ClearFocus();
                (sender as DoubleUpDown).Focus();
            }));
        }

        /// <summary>
        /// Sets the window title from the active zone and wallpanel.
        /// </summary>
        public void Helper_UpdateWindowTitle()
        {
            // ZZ, the default, and any unlisted value show question marks in place of the zone and
            // panel.
            switch (WallpanelZoneXEnum)
            {
                case WallpanelZoneXEnum.A1: label_Title.Content = "Zone A Wallpanel 1"; break;
                case WallpanelZoneXEnum.A2: label_Title.Content = "Zone A Wallpanel 2"; break;
                case WallpanelZoneXEnum.A3: label_Title.Content = "Zone A Wallpanel 3"; break;
                case WallpanelZoneXEnum.A4: label_Title.Content = "Zone A Wallpanel 4"; break;
                case WallpanelZoneXEnum.B1: label_Title.Content = "Zone B Wallpanel 1"; break;
                case WallpanelZoneXEnum.B2: label_Title.Content = "Zone B Wallpanel 2"; break;
                case WallpanelZoneXEnum.B3: label_Title.Content = "Zone B Wallpanel 3"; break;
                case WallpanelZoneXEnum.B4: label_Title.Content = "Zone B Wallpanel 4"; break;
                case WallpanelZoneXEnum.C1: label_Title.Content = "Zone C Wallpanel 1"; break;
                case WallpanelZoneXEnum.C2: label_Title.Content = "Zone C Wallpanel 2"; break;
                case WallpanelZoneXEnum.C3: label_Title.Content = "Zone C Wallpanel 3"; break;
                case WallpanelZoneXEnum.C4: label_Title.Content = "Zone C Wallpanel 4"; break;
                case WallpanelZoneXEnum.D1: label_Title.Content = "Zone D Wallpanel 1"; break;
                case WallpanelZoneXEnum.D2: label_Title.Content = "Zone D Wallpanel 2"; break;
                case WallpanelZoneXEnum.D3: label_Title.Content = "Zone D Wallpanel 3"; break;
                case WallpanelZoneXEnum.D4: label_Title.Content = "Zone D Wallpanel 4"; break;
                default: label_Title.Content = "Zone ?? Wallpanel ??"; break;
            }
        }


    }
}
