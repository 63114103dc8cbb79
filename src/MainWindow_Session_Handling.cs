/*
 * Manages the serial device session for the main window: it connects to the device, reads its
 * configuration back, validates it, and drops back to offline mode when something fails. It also
 * keeps the dirty-flag bookkeeping and handles some Audio and wallpanel tab events.
 * MainWindow_Initiate_Session loops through connect, config readback, the device type check, the
 * bootloader check and an optional forced backup-and-update. It then runs the version check and an
 * optional retrieve/send prompt, and starts the updater. Failures after a successful connection
 * end in MainWindow_Deinit_Session. Audio changes use one window-level flag, while each of the
 * sixteen wallpanel slots keeps its own flag inside ActiveRepo, which the swap handlers set after
 * exchanging two panels of a zone.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PelteNia.DialogBoxes;
using PelteNia.Helpers;
using PelteNia.Repository;
using PelteNia.Usercontrols;

namespace PelteNia
{
    public partial class MainWindow : System.Windows.Window
    {
        #region Session_Specific_Code_Region
        /// <summary>
        /// Full connect sequence. When promptSendRetrieveFlag is true and every check passes, the
        /// user is asked whether to retrieve or send the configuration. The updater is started only
        /// when the method reaches its end.
        /// </summary>
        public void MainWindow_Initiate_Session(bool promptSendRetrieveFlag)
        {
            // The loop runs more than once only when the forced backup-and-update branch returns
            // an empty string. In that case the device is reconnected and every check runs again.
            while (true)
            {
                // The flag is stored before the UI refresh on the next line, which bases its
                // enable/disable state on it.
                MainWindow_DeviceIsConnectedFlag = MainWindow_Connect_To_SelectedComport();
                MainWindow_HandleDeviceIsConnectedUIEnableDisable();
                // Each new connection attempt clears the bootloader error marker so the error can
                // be reported again for this session.
                deviceIsInBootloaderMode_errorHasBeenDisplayed = false;

                //Only process things that follow if device has successfully connected
                if (MainWindow_DeviceIsConnectedFlag)
                {
                    // The type is reset before the readback so a type left over from an earlier
                    // session cannot pass the check below. If the readback leaves it unchanged,
                    // the device is treated as unsupported.
                    DEVICETYPE = DeviceTypeEnum.Unknown;

                    //Disable offline mode flag
                    OfflineModeFlag = false;

                    //Command the device to send its configuration
                    MainWindow_ReadBackDeviceConfig();
                    // The serial is shown straight after the readback, even for an unsupported
                    // device. MainWindow_Deinit_Session then overwrites it with "None".
                    label_connectedDeviceserialNumber.Content = ActiveRepo.Device_Version.serial;

                    //Check to see if the device is valid
                    if (DEVICETYPE == DeviceTypeEnum.Unknown)
                    {
                        // The session is torn down before the alert is shown, so the UI is already
                        // back in offline mode while the message is open.
                        MainWindow_Deinit_Session();
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("The device selected is not supported.","Error", PromptAlertWindowButtonEnum.Continue);
                        return; //Early exit
                    }

                    // The UI is refreshed again now that the device type is known to be supported.
                    MainWindow_HandleDeviceIsConnectedUIEnableDisable();
                    MainWindowRedraw();

                    // The reply is lowercased before the substring test, so "Bootloader" and
                    // "BOOTLOADER" both match.
                    string mode = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand("mode");
                    //Check to see if the device is in bootloader mode
                    if (mode.ToLower().Contains("bootloader"))
                    {
                        //Prompt user that device is in bootloader mode
                        if(MainWindowHelper.Helper_Popup_ShowPromptMessage("BRINOBEX is currently running in bootloader mode.\nPlease restart BRINOBEX to recover from the bootloader mode.\n\nIf problem persists, press Update to perform firmware update or Cancel to disconnect.", "Bootloader mode detected", PromptPopupWindowButtonEnum.UpdateCancel) == true)
                        {
                            //Clicked YES
                            UpdateFirmware();
                            // Whether or not UpdateFirmware succeeds, this session is closed and
                            // the method returns. A fresh session has to be started afterwards.
                            MainWindow_Deinit_Session();
                            return; //If the device is in bootloader mode, the session must end here
                        }
                        else
                        {
                            //Clicked NO
                            MainWindow_Deinit_Session();
                            // Cancel disconnects without attempting an update.
                            return; //If the device is in bootloader mode, the session must end here
                        }
                    }
                    else
                    {
                        //Start to perform validation checks whether to perform a forced updated
                        string forcedUpdateReturn = string.Empty;
                        // The forced backup-and-update path runs only when the helper reports it
                        // is needed. Otherwise the loop falls through to the break below.
                        if(Helper_CheckIfForcedBackupAndRestoreRepoIsRequired() == true)
                        {
                            // The returned string decides what happens next. A reply containing
                            // CANCEL or ERROR ends the session. Any other non-empty reply returns
                            // with the port still open. An empty reply reconnects and checks
                            // again.
                            forcedUpdateReturn = Helpers.Helper_VersionHandler.VersionController_PerformBackupAndFirmwareUpdate_V0_31_0();

                            // Both markers are matched as substrings, so a reply such as "USER
                            // CANCEL" also ends the session.
                            if ( (forcedUpdateReturn.Contains("CANCEL") == true) || (forcedUpdateReturn.Contains("ERROR") == true) )
                            {
                                MainWindow_Deinit_Session();
                                // The early return skips the version check, the prompt and
                                // StartUpdater.
                                return;
                            }
                            else if (forcedUpdateReturn != string.Empty)
                            {
                                //Need to wait for restore
                                return;
                            }
                            else
                            {
                                //Reconnect and run the checks again
                                Helper_ClearAudioDirtyFlag();
                                // The audio and wallpanel dirty flags are cleared before
                                // reconnecting, so the updated device does not start out marked as
                                // changed.
                                Helper_ClearAllWallpanelDirtyFlag();
                                // The retrieve/send prompt is suppressed for the rest of this call
                                // once a forced update has run.
                                promptSendRetrieveFlag = false;
                                continue;
                            }
                        }
                    }
                }
                else
                {
                    //Exit here if device is not connected
                    return;
                }

                // Reached only when the device is connected, supported, not in bootloader mode,
                // and needs no forced backup.
                break;
            }

            //Skip the Backup and Version check operations
            //if the D key is held during Initiate Session
            if(Keyboard.IsKeyDown(Key.D) == false)
            {
                // The first-boot flag is handed to the version controller and cleared only after a
                // successful check. Later sessions therefore pass false, while a failed first
                // check keeps it true for the next attempt.
                bool versionCheckInit = Helper_VersionHandler.VersionController_PerformVersionCheckAndAction(gFirstBootSequenceFlag);
                
                //Where everything is okay
                if(versionCheckInit == true)
                {
                    gFirstBootSequenceFlag = false;
                }
                else
                {
                    // A failed or declined version check disconnects. The prompt and the updater
                    // are not started.
                    MainWindow_Deinit_Session();
                    return;
                }
            }

            // The flag is false when the caller did not ask for the prompt, or after a forced
            // update cleared it in the loop above.
            if (promptSendRetrieveFlag == true)
            {
                // Button positions map to actions: CENTER disconnects, LEFT retrieves, and RIGHT
                // sends.
                PromptOptionsWindowButtonResultEnum result = MainWindowHelper.Helper_Popup_ShowOptionsMessage("Would you like to RETRIEVE the configuration from the BRINOBEX or\nSEND the configuration to the BRINOBEX ?", "Select action", PromptOptionsWindowButtonEnum.RetrieveSend);
                // Any result other than CENTER or LEFT falls to the send branch because default
                // shares RIGHT's case.
                switch (result)
                {
                    case PromptOptionsWindowButtonResultEnum.CENTER:
                        //Disconnect Device
                        MainWindow_Deinit_Session();
                        // Returning here also skips StartUpdater.
                        return;

                    case PromptOptionsWindowButtonResultEnum.LEFT:
                        //Retrieve Device Configuration
                        Button_RetrieveConfiguration_Click(null, null);
                        break;

                    default:
                    case PromptOptionsWindowButtonResultEnum.RIGHT:
                        //Send Device Configuration
                        Button_SendConfiguration_Click(null, null);
                        // Both the retrieve and send branches continue to StartUpdater after the
                        // handler returns.
                        break;
                }
            }

            //Start Updater
            StartUpdater();
        }

        /// <summary>
        /// This will perform a disconnection and reconnection of
        /// previous selected COM port. Used after a file-system operation.
        /// NOTE: Will not invoke all the Helper_VersionController_ things...
        /// </summary>
        public void MainWindow_Reinitiate_Session()
        {
            // Repeats only the connect, readback and device-type validation of
            // MainWindow_Initiate_Session. It has no bootloader check, version check, prompt or
            // StartUpdater call, so the caller owns restarting the updater if needed.
            MainWindow_DeviceIsConnectedFlag = MainWindow_Connect_To_SelectedComport();
            MainWindow_HandleDeviceIsConnectedUIEnableDisable();
            deviceIsInBootloaderMode_errorHasBeenDisplayed = false;

            //Only process things that follow if device has successfully connected
            if (MainWindow_DeviceIsConnectedFlag)
            {
                // Reset for the same reason as in MainWindow_Initiate_Session: only a type set by
                // this readback can pass the check.
                DEVICETYPE = DeviceTypeEnum.Unknown;

                //Disable offline mode flag
                OfflineModeFlag = false;

                //Command the device to send its configuration
                MainWindow_ReadBackDeviceConfig();
                label_connectedDeviceserialNumber.Content = ActiveRepo.Device_Version.serial;

                //Check to see if the device is valid
                if (DEVICETYPE == DeviceTypeEnum.Unknown)
                {
                    // An unsupported device is disconnected before the alert, just as in the full
                    // session start.
                    MainWindow_Deinit_Session();
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("The device selected is not supported.", "Error", PromptAlertWindowButtonEnum.Continue);
                    return; //Early exit
                }


                // The second UI refresh happens only after the type check has passed.
                MainWindow_HandleDeviceIsConnectedUIEnableDisable();
                MainWindowRedraw();
            }
        }

        /// <summary>
        /// Returns the window to offline mode. It is safe to call from any failure branch after a
        /// connection, because it only clears flags, resets the controls, stops the updater and
        /// closes the port.
        /// </summary>
        public void MainWindow_Deinit_Session()
        {
            // The connected flag is cleared before
            // MainWindow_HandleDeviceIsConnectedUIEnableDisable runs below, so that refresh sees
            // the disconnected state.
            MainWindow_DeviceIsConnectedFlag = false;

            //Enable offline mode flag
            OfflineModeFlag = true;
            // The label reset also covers the case where an unsupported device had its serial
            // shown just before teardown.
            label_connectedDeviceserialNumber.Content = "None";

            // The connect, discover and port selection controls are enabled, while disconnect,
            // send and retrieve are disabled, so only a new connection can be started.
            button_Connect_Serial.IsEnabled = true;
            button_Disconnect_Serial.IsEnabled = false;
            button_SendConfiguration.IsEnabled = false;
            button_RetrieveConfiguration.IsEnabled = false;
            comboBox_comport.IsEnabled = true;
            button_Discover_Serial.IsEnabled = true;

            // The updater is stopped before the COM port is closed.
            StopUpdater();
            MainWindow_Close_COM_Port();

            // The shared UI refresh, the connection status and the wallpanel compatibility status
            // are updated last, after the port is closed.
            MainWindow_HandleDeviceIsConnectedUIEnableDisable();
            Helper_UpdateConnectionStatus();
            Helper_DisableWallpanelsCompatibilityStatus();
        }
        #endregion

        #region Audio_Tab_UI_Things
        /// <summary>
        /// Marks the audio settings as changed on every spin step. It then queues a
        /// Background-priority callback that clears keyboard focus and gives it back to the spun
        /// control once the current input has been handled.
        /// </summary>
        private void DoubleUpDown_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            Helper_SetAudioDirtyFlag();

            //Immediately post focus back
            App.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() => {
                // Clearing focus first and then refocusing the sender makes the control receive
                // focus anew rather than keep its current focus state.
                Keyboard.ClearFocus();
                (sender as Xceed.Wpf.Toolkit.DoubleUpDown).Focus();
            }));
        }

        /// <summary>
        /// Enables every priority, lock, paging, tone, zone input and local input control only when
        /// OverrideBackpanel is true, and disables the same set otherwise. A control added to one
        /// branch must also be added to the other.
        /// </summary>
        private void MainWindow_UpdateOverrideBackPanelToggle()
        {
            if(ActiveRepo.OverrideBackpanel == true)
            {
                toggle_Enable_PriorityMode.IsEnabled = true;
                toggle_Enable_Lock_Input1.IsEnabled = true;
                toggle_Enable_Lock_Input2.IsEnabled = true;
                toggle_Enable_PagingChime.IsEnabled = true;
                toggle_Enable_ZoneAIn1.IsEnabled = true;
                toggle_Enable_ZoneBIn1.IsEnabled = true;
                toggle_Enable_ZoneCIn1.IsEnabled = true;
                toggle_Enable_ZoneDIn1.IsEnabled = true;
                toggle_Enable_ZoneAIn2.IsEnabled = true;
                toggle_Enable_ZoneBIn2.IsEnabled = true;
                toggle_Enable_ZoneCIn2.IsEnabled = true;
                toggle_Enable_ZoneDIn2.IsEnabled = true;
                upDown_PriorityReleaseTime.IsEnabled = true;
                upDown_PagingVolume.IsEnabled = true;
                upDown_ToneGenVolume.IsEnabled = true;
                toggle_Enable_LocalIn_ZoneA.IsEnabled = true;
                toggle_Enable_LocalIn_ZoneB.IsEnabled = true;
                toggle_Enable_LocalIn_ZoneC.IsEnabled = true;
                toggle_Enable_LocalIn_ZoneD.IsEnabled = true;
            }
            else
            {
                toggle_Enable_PriorityMode.IsEnabled = false;
                toggle_Enable_Lock_Input1.IsEnabled = false;
                toggle_Enable_Lock_Input2.IsEnabled = false;
                toggle_Enable_PagingChime.IsEnabled = false;
                toggle_Enable_ZoneAIn1.IsEnabled = false;
                toggle_Enable_ZoneBIn1.IsEnabled = false;
                toggle_Enable_ZoneCIn1.IsEnabled = false;
                toggle_Enable_ZoneDIn1.IsEnabled = false;
                toggle_Enable_ZoneAIn2.IsEnabled = false;
                toggle_Enable_ZoneBIn2.IsEnabled = false;
                toggle_Enable_ZoneCIn2.IsEnabled = false;
                toggle_Enable_ZoneDIn2.IsEnabled = false;
                upDown_PriorityReleaseTime.IsEnabled = false;
                upDown_PagingVolume.IsEnabled = false;
                upDown_ToneGenVolume.IsEnabled = false;
                toggle_Enable_LocalIn_ZoneA.IsEnabled = false;
                toggle_Enable_LocalIn_ZoneB.IsEnabled = false;
                toggle_Enable_LocalIn_ZoneC.IsEnabled = false;
                toggle_Enable_LocalIn_ZoneD.IsEnabled = false;
            }
        }
        /// <summary>
        /// The audio dirty flag is set before the repository value changes. The control states are
        /// then derived from ActiveRepo.OverrideBackpanel rather than from the toggle itself.
        /// </summary>
        private void Toggle_OverrideBackPanel_Checked(object sender, RoutedEventArgs e)
        {
            Helper_SetAudioDirtyFlag();
            ActiveRepo.OverrideBackpanel = true;
            MainWindow_UpdateOverrideBackPanelToggle();
        }
        /// <summary>
        /// Mirror of the Checked handler: it marks audio dirty, stores false, and disables the
        /// dependent controls.
        /// </summary>
        private void Toggle_OverrideBackPanel_Unchecked(object sender, RoutedEventArgs e)
        {
            Helper_SetAudioDirtyFlag();
            ActiveRepo.OverrideBackpanel = false;
            MainWindow_UpdateOverrideBackPanelToggle();
        }
        #endregion

        #region State_Catching
        /// <summary>
        /// A single window-level flag covers all audio tab changes. It is set by spins and toggles
        /// and cleared after a forced update.
        /// </summary>
        public void Helper_SetAudioDirtyFlag()
        {
            gAudioDirtyFlag = true;
        }
        public void Helper_ClearAudioDirtyFlag()
        {
            gAudioDirtyFlag = false;
        }
        public bool Helper_GetAudioDirtyFlag()
        {
            return gAudioDirtyFlag;
        }

        /// <summary>
        /// Sets the dirty flag of the one wallpanel slot that matches the enum, across zones A to D
        /// and panels 1 to 4. An enum value outside these sixteen changes nothing.
        /// </summary>
        public void Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            if(wallpanelZoneXEnum == WallpanelZoneXEnum.A1)
            {
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.configurations.configIsDirtyFlag = true;
            }
            if(wallpanelZoneXEnum == WallpanelZoneXEnum.A2)
            {
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.configurations.configIsDirtyFlag = true;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.A3)
            {
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.configurations.configIsDirtyFlag = true;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.A4)
            {
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.configurations.configIsDirtyFlag = true;
            }

            if (wallpanelZoneXEnum == WallpanelZoneXEnum.B1)
            {
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.configurations.configIsDirtyFlag = true;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.B2)
            {
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.configurations.configIsDirtyFlag = true;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.B3)
            {
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.configurations.configIsDirtyFlag = true;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.B4)
            {
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.configurations.configIsDirtyFlag = true;
            }

            if (wallpanelZoneXEnum == WallpanelZoneXEnum.C1)
            {
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.configurations.configIsDirtyFlag = true;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.C2)
            {
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.configurations.configIsDirtyFlag = true;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.C3)
            {
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.configurations.configIsDirtyFlag = true;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.C4)
            {
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.configurations.configIsDirtyFlag = true;
            }

            if (wallpanelZoneXEnum == WallpanelZoneXEnum.D1)
            {
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.configurations.configIsDirtyFlag = true;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.D2)
            {
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.configurations.configIsDirtyFlag = true;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.D3)
            {
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.configurations.configIsDirtyFlag = true;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.D4)
            {
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.configurations.configIsDirtyFlag = true;
            }
        }

        /// <summary>
        /// Clears only the matching slot's flag, using the same sixteen-way mapping as
        /// Helper_SetWallpanelDirtyFlag. Unmatched values are ignored.
        /// </summary>
        public void Helper_ClearWallpanelXDirtyFlag(WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.A1)
            {
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.configurations.configIsDirtyFlag = false;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.A2)
            {
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.configurations.configIsDirtyFlag = false;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.A3)
            {
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.configurations.configIsDirtyFlag = false;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.A4)
            {
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.configurations.configIsDirtyFlag = false;
            }

            if (wallpanelZoneXEnum == WallpanelZoneXEnum.B1)
            {
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.configurations.configIsDirtyFlag = false;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.B2)
            {
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.configurations.configIsDirtyFlag = false;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.B3)
            {
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.configurations.configIsDirtyFlag = false;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.B4)
            {
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.configurations.configIsDirtyFlag = false;
            }

            if (wallpanelZoneXEnum == WallpanelZoneXEnum.C1)
            {
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.configurations.configIsDirtyFlag = false;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.C2)
            {
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.configurations.configIsDirtyFlag = false;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.C3)
            {
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.configurations.configIsDirtyFlag = false;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.C4)
            {
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.configurations.configIsDirtyFlag = false;
            }

            if (wallpanelZoneXEnum == WallpanelZoneXEnum.D1)
            {
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.configurations.configIsDirtyFlag = false;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.D2)
            {
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.configurations.configIsDirtyFlag = false;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.D3)
            {
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.configurations.configIsDirtyFlag = false;
            }
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.D4)
            {
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.configurations.configIsDirtyFlag = false;
            }
        }

        /// <summary>
        /// Clears all sixteen wallpanel flags at once. MainWindow_Initiate_Session uses it before
        /// reconnecting after a forced update.
        /// </summary>
        public void Helper_ClearAllWallpanelDirtyFlag()
        {
            ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.configurations.configIsDirtyFlag = false;
            ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.configurations.configIsDirtyFlag = false;
            ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.configurations.configIsDirtyFlag = false;
            ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.configurations.configIsDirtyFlag = false;

            ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.configurations.configIsDirtyFlag = false;
            ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.configurations.configIsDirtyFlag = false;
            ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.configurations.configIsDirtyFlag = false;
            ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.configurations.configIsDirtyFlag = false;

            ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.configurations.configIsDirtyFlag = false;
            ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.configurations.configIsDirtyFlag = false;
            ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.configurations.configIsDirtyFlag = false;
            ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.configurations.configIsDirtyFlag = false;

            ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.configurations.configIsDirtyFlag = false;
            ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.configurations.configIsDirtyFlag = false;
            ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.configurations.configIsDirtyFlag = false;
            ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.configurations.configIsDirtyFlag = false;
        }

        /// <summary>
        /// Returns true when at least one of the sixteen wallpanel flags is set. For example, only
        /// C3 dirty gives true, and all clean gives false.
        /// </summary>
        public bool Helper_GetWallpanelDirtyFlag()
        {
            bool isDirty = false;

            //Perform a OR comparison for all the configIsDirtyFlag
            isDirty |= ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.configurations.configIsDirtyFlag;
            isDirty |= ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.configurations.configIsDirtyFlag;
            isDirty |= ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.configurations.configIsDirtyFlag;
            isDirty |= ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.configurations.configIsDirtyFlag;

            isDirty |= ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.configurations.configIsDirtyFlag;
            isDirty |= ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.configurations.configIsDirtyFlag;
            isDirty |= ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.configurations.configIsDirtyFlag;
            isDirty |= ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.configurations.configIsDirtyFlag;

            isDirty |= ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.configurations.configIsDirtyFlag;
            isDirty |= ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.configurations.configIsDirtyFlag;
            isDirty |= ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.configurations.configIsDirtyFlag;
            isDirty |= ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.configurations.configIsDirtyFlag;

            isDirty |= ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.configurations.configIsDirtyFlag;
            isDirty |= ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.configurations.configIsDirtyFlag;
            isDirty |= ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.configurations.configIsDirtyFlag;
            isDirty |= ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.configurations.configIsDirtyFlag;


            // Every flag is read without stopping early, so each slot is always visited.
            return isDirty;
        }

        #endregion

        #region Helper_Functions
        /// <summary>
        /// Splits a device reply into words, choosing the split by the first marker it finds. With
        /// no bracket and no quote marker, it splits plainly on spaces, CR and LF, so "OK 1 2\r\n"
        /// gives OK, 1, 2. With a quote marker, the words before it are split and the rest is kept
        /// as one trailing item. With a bracket marker, the words before it are split and the rest,
        /// from the bracket onward, is kept as one trailing item.
        /// </summary>
        public string[] Helper_SplitIncomingTextString(string reply, CommsOperation op)
        {
            string[] splitString = new string[6];
            // The bracket marker is checked first, so a reply holding both markers always takes
            // the bracket branch.
            int indexOfOpenSquareBracket = reply.IndexOf(Constants.STRING_FIRMWARE_OPEN_SQUARE_BRACKET);
            if (indexOfOpenSquareBracket == -1)
            {
                int indexOfQuote = reply.IndexOf(Constants.STRING_FILE_SYSTEM_QUOTE);

                //Indicates probably dealing with a UPDATE command response
                if(indexOfQuote == -1)
                {
                    //No quotes, plain split
                    splitString = reply.Split(new char[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                }
                else
                {
                    //Probably dealing with file-system command response
                    string[] splitString_FS;
                    // Only the text before the first quote marker is split into words. Spaces
                    // after it stay inside the final item.
                    string temp = reply.Substring(0, indexOfQuote);

                    //Obtained the first part...
                    splitString_FS = temp.Split(new char[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

                    //now the filename bit...
                    string string_filename = reply.Substring(indexOfQuote, reply.Length - indexOfQuote).Replace(Constants.STRING_FILE_SYSTEM_QUOTE, "").Replace("\r", "");

                    // The name is appended as the last element, so the item count is the number of
                    // leading words plus one.
                    splitString = splitString_FS.Concat(new string[1] { string_filename }).ToArray();
                }
            }
            else
            {
                //Obtained the first part...
                string[] splitString_CONFIG = reply.Substring(0, indexOfOpenSquareBracket).Split(new char[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

                //now the remaining bits...
                string string_CONFIG = reply.Substring(indexOfOpenSquareBracket, reply.Length - indexOfOpenSquareBracket).Replace(Constants.STRING_FILE_SYSTEM_QUOTE, "")
                    .Replace("\r", "");

                //When operation is a bAll_Filenames, remove the square brackets
                if(op == CommsOperation.bAll_Filenames)
                {
                    // The substring starts at the bracket, so it has at least one character and
                    // indexing position 0 is in range. The strip only applies when the text also
                    // ends with a closing bracket once CRs are removed.
                    if(string_CONFIG[0] == '[' && string_CONFIG[string_CONFIG.Length-1] == ']')
                    {
                        // The outer pair is dropped first, then any remaining open and close
                        // bracket markers inside are removed, leaving the entries as one string.
                        string_CONFIG = string_CONFIG.Substring(1, string_CONFIG.Length - 2).Replace(Constants.STRING_FIRMWARE_OPEN_SQUARE_BRACKET, "").Replace(Constants.STRING_FIRMWARE_CLOSE_SQUARE_BRACKET, "");
                    }
                }

                // For other operations, the bracketed text is kept whole as the final element,
                // brackets included.
                splitString = splitString_CONFIG.Concat(new string[1] { string_CONFIG }).ToArray();
            }
            return splitString;
        }

        /// <summary>
        /// Sends a .wav file over XMODEM to the device.
        /// </summary>
        public bool Helper_SendWAVFileToDevice(string fileFullPath)
        {
            // The size check uses the local file's length before any device traffic. Files above
            // this byte count are rejected with an alert.
            FileInfo fileinfo = new FileInfo(fileFullPath);
            if (fileinfo.Length > 62914560L)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("File exceeds 50MBytes. Please use a smaller file", "Error", PromptAlertWindowButtonEnum.OK);
                // False is returned only here. A failed transfer is reported by the alert below,
                // and the method still returns true.
                return false;
            }

            //Perform the actual send
            if (OfflineModeFlag == false)
            {
                // The updater is paused around the transfer and restarted afterwards on both the
                // success and failure paths. In offline mode nothing is sent and the method still
                // returns true.
                StopUpdater();
                ProgressStart("Sending Audio File...");
                // The destination is the SD card folder path joined with the file's name only, so
                // any local directory part is dropped.
                if (!Helper_ConfigurationController.Helper_FileSystem_XMODEM_SendSingleFile(Helper_FirmwarePathHandler.GET_Path_SDCardFolderPath() + fileinfo.Name,
                    fileFullPath, true, false, true))
                {
                    // The progress display is stopped after the alert whether or not the transfer
                    // worked.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue when sending the file. Please try again.", "Error", PromptAlertWindowButtonEnum.Continue);
                }
                ProgressStop();
                StartUpdater();
            }
            return true;
        }


        #endregion

        /// <summary>
        /// Exchanges only slaveFolderName, serial and model between the two panels through a
        /// temporary instance. Every other field of both objects is left as it was.
        /// </summary>
        private void Helper_SwapZoneWallpanels_SlaveFolderNameAndSerial(ref Repository.RepoConfig.ZoneX_WallpanelY zoneX_WallpanelY_A, ref Repository.RepoConfig.ZoneX_WallpanelY zoneX_WallpanelY_B)
        {
            //Create a dummy instance to store values
            Repository.RepoConfig.ZoneX_WallpanelY zoneX_WallpanelY_temp = new Repository.RepoConfig.ZoneX_WallpanelY();
            // B's three values are saved first, because the next block overwrites them with A's.
            zoneX_WallpanelY_temp.configurations.slaveFolderName = zoneX_WallpanelY_B.configurations.slaveFolderName;
            zoneX_WallpanelY_temp.properties.serial = zoneX_WallpanelY_B.properties.serial;
            zoneX_WallpanelY_temp.properties.model = zoneX_WallpanelY_B.properties.model;

            zoneX_WallpanelY_B.configurations.slaveFolderName = zoneX_WallpanelY_A.configurations.slaveFolderName;
            zoneX_WallpanelY_B.properties.serial = zoneX_WallpanelY_A.properties.serial;
            zoneX_WallpanelY_B.properties.model = zoneX_WallpanelY_A.properties.model;

            zoneX_WallpanelY_A.configurations.slaveFolderName = zoneX_WallpanelY_temp.configurations.slaveFolderName;
            zoneX_WallpanelY_A.properties.serial = zoneX_WallpanelY_temp.properties.serial;
            zoneX_WallpanelY_A.properties.model = zoneX_WallpanelY_temp.properties.model;
        }

        /// <summary>
        /// Swaps zone A panels 1 and 2, but only when the repository reports the same model for
        /// both. A model mismatch alerts and returns without prompting.
        /// </summary>
        private void Button_Swap_A1_A2_Click(object sender, RoutedEventArgs e)
        {
            // The comparison reads the repository entries, not the user controls' copies.
            if(ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.properties.model != ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.properties.model)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("The wall panels you are trying to swap are different models.\nPlease make sure both wallpanels are the same model before trying again.", "Unable to swap wallpanels", PromptAlertWindowButtonEnum.Continue);
                return;
            }
            else
            {
                // Nothing changes unless the user confirms with Yes.
                if (MainWindowHelper.Helper_Popup_ShowPromptMessage("This action will swap the configuration between these two wallpanels.\n\nConfirm to proceed?", "Attention", PromptPopupWindowButtonEnum.YesNo) == true)
                {
                    // Both cover states are read before the swap so each can be applied to the
                    // other panel afterwards.
                    bool cover1State = wallpanelPairedUserControl_ZoneA_WP1.Helper_GetStateIncompatibleCover();
                    bool cover2State = wallpanelPairedUserControl_ZoneA_WP2.Helper_GetStateIncompatibleCover();

                    // The argument selects the zone for the handler. This handler passes 0, and
                    // the zone B handler passes 1.
                    Helper_WallpanelHandler.Helper_SwapWallpanelAssignmentAndPerformSlaveUpdate_WP1AndWP2(0);

                    //Visually swap over
                    if (cover1State == true)
                    {
                        // Panel 2 takes panel 1's earlier cover state.
                        wallpanelPairedUserControl_ZoneA_WP2.Helper_SetEnableIncompatibleCover();
                    }
                    else
                    {
                        wallpanelPairedUserControl_ZoneA_WP2.Helper_SetDisableIncompatibleCover();
                    }

                    if(cover2State == true)
                    {
                        // Panel 1 takes panel 2's earlier cover state, completing the visual
                        // exchange.
                        wallpanelPairedUserControl_ZoneA_WP1.Helper_SetEnableIncompatibleCover();
                    }
                    else
                    {
                        wallpanelPairedUserControl_ZoneA_WP1.Helper_SetDisableIncompatibleCover();
                    }

                    //Update the folderName
                    Helper_SwapZoneWallpanels_SlaveFolderNameAndSerial(ref wallpanelPairedUserControl_ZoneA_WP1.gZoneX_WallpanelY_fwUnassigned, ref wallpanelPairedUserControl_ZoneA_WP2.gZoneX_WallpanelY_fwUnassigned);

                    //Reupdate the form
                    wallpanelPairedUserControl_ZoneA_WP1.UpdateFormValues();
                    // The forms are refreshed only after the names, serials and models are
                    // exchanged, so they show the swapped values.
                    wallpanelPairedUserControl_ZoneA_WP2.UpdateFormValues();

                    //Alert
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Wallpanels swapped successfully!", "Success", PromptAlertWindowButtonEnum.Continue);

                    //Set dirty flag
                    Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum.A1);
                    // Both slots are marked dirty after the success alert, so each shows as
                    // changed until its flag is cleared.
                    Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum.A2);
                }
            }
        }

        /// <summary>
        /// Same sequence as the A1/A2 swap, applied to zone B's paired controls and to the B1 and
        /// B2 dirty flags.
        /// </summary>
        private void Button_Swap_B1_B2_Click(object sender, RoutedEventArgs e)
        {
            // As in zone A, a model mismatch alerts and stops before any prompt or change.
            if (ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.properties.model != ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.properties.model)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("The wall panels you are trying to swap are different models.\nPlease make sure both wallpanels are the same model before trying again.", "Unable to swap wallpanels", PromptAlertWindowButtonEnum.Continue);
                return;
            }
            else
            {
                // Only a Yes answer starts the swap.
                if (MainWindowHelper.Helper_Popup_ShowPromptMessage("This action will swap the configuration between these two wallpanels.\n\nConfirm to proceed?", "Attention", PromptPopupWindowButtonEnum.YesNo) == true)
                {
                    // The cover states are captured before the handler call so they can be crossed
                    // over afterwards.
                    bool cover1State = wallpanelPairedUserControl_ZoneB_WP1.Helper_GetStateIncompatibleCover();
                    bool cover2State = wallpanelPairedUserControl_ZoneB_WP2.Helper_GetStateIncompatibleCover();

                    // Zone selector 1 picks zone B in the shared wallpanel swap handler.
                    Helper_WallpanelHandler.Helper_SwapWallpanelAssignmentAndPerformSlaveUpdate_WP1AndWP2(1);

                    //Visually swap over
                    if (cover1State == true)
                    {
                        // WP2 receives WP1's previous cover state.
                        wallpanelPairedUserControl_ZoneB_WP2.Helper_SetEnableIncompatibleCover();
                    }
                    else
                    {
                        wallpanelPairedUserControl_ZoneB_WP2.Helper_SetDisableIncompatibleCover();
                    }

                    if (cover2State == true)
                    {
                        // WP1 receives WP2's previous cover state.
                        wallpanelPairedUserControl_ZoneB_WP1.Helper_SetEnableIncompatibleCover();
                    }
                    else
                    {
                        wallpanelPairedUserControl_ZoneB_WP1.Helper_SetDisableIncompatibleCover();
                    }


                    //Update the folderName
                    Helper_SwapZoneWallpanels_SlaveFolderNameAndSerial(ref wallpanelPairedUserControl_ZoneB_WP1.gZoneX_WallpanelY_fwUnassigned, ref wallpanelPairedUserControl_ZoneB_WP2.gZoneX_WallpanelY_fwUnassigned);

                    //Reupdate the form
                    wallpanelPairedUserControl_ZoneB_WP1.UpdateFormValues();
                    // Both forms are redrawn after the field exchange.
                    wallpanelPairedUserControl_ZoneB_WP2.UpdateFormValues();

                    //Alert
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Wallpanels swapped successfully!", "Success", PromptAlertWindowButtonEnum.Continue);

                    //Set dirty flag
                    Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum.B1);
                    // Marks B2 dirty alongside B1, so the wallpanel dirty check reports true.
                    Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum.B2);
                }
            }
        }
    }
}
