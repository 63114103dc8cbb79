/*
 * Saves, retrieves, exports and imports the device configuration for the main window, moving it
 * between the in-memory ActiveRepo, local application folders, a zip archive and the connected
 * device. Save-all pauses the background updater, asks which wallpanels to send, builds the
 * configuration zip through Helper_ExportConfiguration, uploads it, and restarts the updater.
 * Retrieve and import both end in the same readback chain, then rebuild the wallpanel property
 * objects with Helper_RefreshWallpanelsUIValueFromRepository before redrawing. Helper methods
 * report failure as strings containing "ERROR" and success as an empty string, and callers test
 * for that substring. The file ends with handlers that switch connection-related controls on or
 * off.
 */
using PelteNia.DialogBoxes;
using System;
using System.Windows;
using System.Windows.Controls;
using static PelteNia.Repository.RepoConfig;
using PelteNia.Repository;
using Microsoft.Win32;
using System.IO;
using System.IO.Compression;
using PelteNia.Helpers;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Newtonsoft.Json;

namespace PelteNia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Save "ALL" configuration
        #pragma warning disable
        /// <summary>
        /// Saves all configuration, and sends to firmware.
        /// 1.) Generate the configuration file.
        /// 2.) Zips the configuration file.
        /// </summary>
        public void Helper_SaveOptions_SaveAllConfigurations()
        {
            // Stop the updater here.
            StopUpdater();

            // When this check returns false the save is abandoned, but the updater stopped just
            // above is started again first. Every early return in this method does the same, so
            // the updater is never left stopped.
            if(!RepoManagement.Helper_CheckIfWallpanelsAreConfiguredButNotPairedAndWantToGoAhead())
            {
                StartUpdater();
                return;
            }

            bool modifiedOnlyFlag = false;
            // The three-button prompt decides the scope of the send: CENTER cancels the whole
            // save, LEFT sends to all paired wallpanels, and any other result sends only modified
            // ones.
            PromptOptionsWindowButtonResultEnum triResult =
                MainWindowHelper.Helper_Popup_ShowOptionsMessage(
                    "Update modified wallpanels only or all paired wallpanels?",
                    "Update Wallpanels Option",
                    PromptOptionsWindowButtonEnum.SendModifiedSendAll
                );

            if (triResult == PromptOptionsWindowButtonResultEnum.CENTER)
            {
                StartUpdater();
                return;
            }
            else if (triResult == PromptOptionsWindowButtonResultEnum.LEFT) 
            {
                modifiedOnlyFlag = false;
            }
            else
            {
                modifiedOnlyFlag = true;
            }

            // The first argument is passed as true and the second is the scope chosen above. A
            // false result aborts the save before any file is generated or uploaded.
            bool sendToDeviceFlag = RepoManagement.Helper_HandleWallpanelsSynchronisationAndSendWallpanelsConfig(true, modifiedOnlyFlag);
            if (sendToDeviceFlag == false)
            {
                StartUpdater();
                return;
            }

            // The configuration is zipped to the fixed application-data path that the upload step
            // reads from, so the export must finish before the upload is attempted. Any result
            // containing "ERROR" skips the upload, and no further message is shown here because
            // the export shows its own alert.
            string sError = Helper_ExportConfiguration(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedAllConfigurationFileName());
            if(sError.Contains("ERROR") == false)
            {
                // An empty string means the upload succeeded. Any other value is treated as an
                // error and replaces the export result in sError, which controls whether dirty
                // flags are cleared at the end.
                sError = Helper_ConfigurationController.Helper_UploadDeviceConfigurationFileToFirmware();
                if (sError == string.Empty)
                {
                    Helper_RefreshWallpanelsUIValueFromRepository();

                    // The success text depends on whether the wallpanel status sub-window is null
                    // or hidden. When it is visible, the message points the user to that window
                    // for per-wallpanel progress.
                    if (WallpanelUpdateStatusSubWindow == null || WallpanelUpdateStatusSubWindow.Visibility == System.Windows.Visibility.Hidden)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Audio configuration has been updated successfully", 
                                                                       "Success", PromptAlertWindowButtonEnum.Continue);
                    }
                    else
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Audio configuration has been updated successfully.\nPlease refer to the next window for wallpanel status updates.", 
                                                                       "Success", PromptAlertWindowButtonEnum.Continue);
                    }
                }
                else
                {
                    // The "ERROR: " prefix is removed so only the reason is shown. For example,
                    // "ERROR: X" is displayed as "X".
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in updating device configuration.\nPlease try again.\n\nError was: " +
                                                                   sError.Replace("ERROR: ", string.Empty),
                                                                   "Error", PromptAlertWindowButtonEnum.Continue);
                }
            }

            // This runs on every path that was not cancelled or aborted above, whether or not the
            // export or upload succeeded.
            StartUpdater();
            Helper_EnableWallpanelsCompatibilityStatus();

            // Dirty flags are cleared only when both export and upload returned empty. A failed
            // export leaves "ERROR" in sError and a failed upload leaves its message there, so the
            // modified markers survive and the next save can still send only the modified
            // wallpanels.
            if (sError == string.Empty)
            {
                // Clear the audio zone dirty flags.
                Helper_ClearAudioDirtyFlag();

                // Clear the dirty flags for all wallpanels.
                Helper_ClearAllWallpanelDirtyFlag();
            }
        }

        /// <summary>
        /// Re-populates back the wallpanel properties instance from the ActiveRepo. 
        /// This is for our "Wallpanel Update Status Tooltip".
        /// Otherwise redraw would not work because the wallpanel properties were NULL after: 
        /// Retrieve config / Import config
        /// </summary>
        public void Helper_RefreshWallpanelsUIValueFromRepository()
        {
            // All sixteen wallpanels, four in each of zones A to D, are reloaded in three passes.
            // First their properties are read from each one's slave folder, then any null result
            // is replaced with a fresh default object, then each gets its fixed zone enum. The
            // null pass must come before the enum pass, because the enum is written through
            // properties. An exception partway through leaves the earlier wallpanels refreshed and
            // the later ones untouched.
            try
            {
                // Re-populate the ActiveRepo wallpanel properties.
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.configurations.slaveFolderName);
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.configurations.slaveFolderName);
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.configurations.slaveFolderName);
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.configurations.slaveFolderName);

                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.configurations.slaveFolderName);
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.configurations.slaveFolderName);
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.configurations.slaveFolderName);
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.configurations.slaveFolderName);

                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.configurations.slaveFolderName);
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.configurations.slaveFolderName);
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.configurations.slaveFolderName);
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.configurations.slaveFolderName);

                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.configurations.slaveFolderName);
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.configurations.slaveFolderName);
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.configurations.slaveFolderName);
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.configurations.slaveFolderName);

                #region Precaution for null value
                // The slave-folder reader can return null, for example when a wallpanel has no
                // slave folder. A default instance is put in its place so that the enum
                // assignments below and later redraws always have an object to work with.
                if (ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.properties == null)
                {
                    ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.properties = new WallpanelX_Properties();
                }

                if (ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.properties == null)
                {
                    ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.properties = new WallpanelX_Properties();
                }

                if (ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.properties == null)
                {
                    ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.properties = new WallpanelX_Properties();
                }

                if (ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.properties == null)
                {
                    ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.properties = new WallpanelX_Properties();
                }

                if (ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.properties == null)
                {
                    ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.properties = new WallpanelX_Properties();
                }

                if (ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.properties == null)
                {
                    ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.properties = new WallpanelX_Properties();
                }

                if (ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.properties == null)
                {
                    ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.properties = new WallpanelX_Properties();
                }

                if (ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.properties == null)
                {
                    ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.properties = new WallpanelX_Properties();
                }

                if (ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.properties == null)
                {
                    ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.properties = new WallpanelX_Properties();
                }

                if (ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.properties == null)
                {
                    ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.properties = new WallpanelX_Properties();
                }

                if (ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.properties == null)
                {
                    ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.properties = new WallpanelX_Properties();
                }

                if (ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.properties == null)
                {
                    ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.properties = new WallpanelX_Properties();
                }

                if (ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.properties == null)
                {
                    ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.properties = new WallpanelX_Properties();
                }

                if (ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.properties == null)
                {
                    ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.properties = new WallpanelX_Properties();
                }

                if (ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.properties == null)
                {
                    ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.properties = new WallpanelX_Properties();
                }

                if (ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.properties == null)
                {
                    ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.properties = new WallpanelX_Properties();
                }
                #endregion

                #region Assigns the wallpanel zone x enums
                // Each slot's enum is set from its position in the repository, not from anything
                // read from disk, so a reloaded or defaulted properties object always knows which
                // slot it belongs to.
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.A1;
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.A2;
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.A3;
                ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.A4;
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.B1;
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.B2;
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.B3;
                ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.B4;
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.C1;
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.C2;
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.C3;
                ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.C4;
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.D1;
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.D2;
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.D3;
                ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.D4;
                #endregion
            }
            catch (Exception ex)
            {
                // The message asks the user to resend the configuration, because the in-memory
                // wallpanel properties may now be only partly rebuilt.
                MainWindowHelper.Helper_Popup_ShowAlertMessage($"Error: {ex.Message.ToString()}\nPlease ensure to resend the configuration to the BRINOBEX again.", 
                    "Failed to refresh wallpanels UI value", PromptAlertWindowButtonEnum.Continue);
            }

            // The window is redrawn even when the refresh threw, so the display reflects whatever
            // state the properties were left in.
            MainWindowRedraw();
        }

        #endregion

        #region Refresh Config from Device
        /// <summary>
        /// Retrieve and Overwrites current UI configuration with Device's Active Configuration.
        /// </summary>
        private void Button_RetrieveConfiguration_Click(object sender, RoutedEventArgs e)
        {
            /// <summary>
            /// - Close all windows.
            /// - Retrieve from BRINOBEX
            /// </summary>
            foreach (Window window in Application.Current.Windows)
            {
                // Every window other than the main window is closed before retrieval, so no
                // sub-window keeps showing values that the retrieval is about to replace.
                if (window != Application.Current.MainWindow)
                {
                    window.Close();
                }
            }

            // The success alert is requested here. The export path calls the same method with
            // false, so that it can show its own combined message.
            Helper_PerformRetrieveConfiguration(true);
        }


        /// <summary>
        /// Performs the Retrieve Configuration, which would overwrite the Repository.
        /// </summary>
        private bool Helper_PerformRetrieveConfiguration(bool showConfirmationDialog)
        {
            // give user a prompt, then retrieve
            if (MainWindowHelper.Helper_Popup_ShowPromptMessage("This action will overwrite the current UI configuration\nwith the device's active configuration." +
                                                                "\n\nDo you want to proceed?", "Retrieve Configuration", PromptPopupWindowButtonEnum.YesNo))
            {
                // The overwrite prompt is shown no matter what showConfirmationDialog is. When no
                // device is connected after the user confirms, nothing is changed and the method
                // falls through to return false.
                if (MainWindow_DeviceIsConnectedFlag)
                {
                    #region Remove existing folder

                    // remove local file
                    Helper_WallpanelHandler.Helper_RemoveExistingLocalConfiguration();

                    // Force create the local folders.
                    Helper_ApplicationPathHandler.Helper_CreateDirectories();

                    // clear out the RAM 
                    DefaultRepo("a");
                    #endregion

                    // Local files are removed, the folders are recreated and the in-memory
                    // repository is reset before the device is read. This means the readback below
                    // starts from an empty state instead of mixing in old values.
                    MainWindow_ReadBackDeviceConfig();

                    // The serial label is updated only after the device readback above, because
                    // that is what fills ActiveRepo.Device_Version.
                    label_connectedDeviceserialNumber.Content = ActiveRepo.Device_Version.serial;

                    #region Read configuration
                    bool retrievedFlag = false;
                    // Both downloads always run, the audio configuration file first and then the
                    // slave folders, before either result is checked. This lets both error
                    // messages be reported together.
                    string interpretResult = Helper_ConfigurationController.Helper_DownloadConfigurationFileFromFirmware();
                    string resultString = Helper_WallpanelHandler.Helper_DownloadSlavesConfigFromDevice(flag_DownloadVersionJSONOnly: false);

                    // The device reporting that its configuration file does not exist is accepted
                    // as well as an empty result, so a device with no stored audio configuration
                    // can still be retrieved. The slave download, however, must return empty.
                    if
                    (
                        (interpretResult == string.Empty || interpretResult == "ERROR: File does not exist in the firmware.") &&
                        (resultString == string.Empty)
                    )
                    {
                        #region HANDLE Audio and Wallpanel Query Result
                        // These three steps run in order and use short-circuit evaluation. If the
                        // downloaded file fails to read back, the repository and slave folders are
                        // not written to the UI.
                        if
                        (
                            Helper_ConfigurationController.Helper_ReadbackDownloadedConfigurationFile() == string.Empty
                            && Helper_ConfigurationController.Helper_ReadLocalRepositoryAndWriteToUI() == true
                            && Helper_WallpanelHandler.Helper_ReadLocalSlaveFolderAndWriteToUI() == true
                        )
                        {

                            // This refresh rebuilds the wallpanel property objects that were lost
                            // when the repository was reset above.
                            Helper_RefreshWallpanelsUIValueFromRepository();                                                                                                  // always re-fresh the UI whenever retrieve happens.
                            RepoManagement.Helper_ShowPairedWallpanelsNoSlotHoldsOnSlotControls();

                            retrievedFlag = true;

                            // showConfirmationDialog only controls this success alert. The failure
                            // alerts below are always shown.
                            if (showConfirmationDialog)
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Successfully retrieve configuration from device.", 
                                    "Information", PromptAlertWindowButtonEnum.Continue);
                            }
                        }
                        else
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to readback configuration. Please try again.", 
                                "Information", PromptAlertWindowButtonEnum.Continue);
                        }
                        #endregion
                    }
                    else
                    {
                        string errorMessage = string.Empty;
                        // When both results carry text, each is shown on its own line with a dash
                        // in front. Otherwise only the one that is non-empty is shown. The "does
                        // not exist" result from the device can reach this branch too, when the
                        // slave download has also failed.
                        if (interpretResult != string.Empty && resultString != string.Empty)
                        {
                            errorMessage += "- " + interpretResult;
                            errorMessage += "\n";
                            errorMessage += "- " + resultString;
                        }
                        else if (interpretResult != string.Empty)
                        {
                            errorMessage += interpretResult;
                        }
                        else if (resultString != string.Empty)
                        {
                            errorMessage += resultString;
                        }

                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to readback configuration. Error: \n" + errorMessage.ToString() + "\n", 
                            "Information", PromptAlertWindowButtonEnum.Continue);
                    }

                    #endregion

                    // The steps from here run whether or not the retrieval succeeded. Only the
                    // return value tells the caller which case happened.
                    Helper_EnableWallpanelsCompatibilityStatus();

                    StartUpdater();

                    // Clear the audio zone dirty flags.
                    Helper_ClearAudioDirtyFlag();

                    // Clear the dirty flags for all wallpanels.
                    Helper_ClearAllWallpanelDirtyFlag();
                    // Dirty flags have just been cleared, so the UI counts what was retrieved as
                    // unmodified.
                    return retrievedFlag;
                }
            }
            else
            {
                // cancel selected
                return false;
            }
            return false;
        }

        #endregion

        #region Export Configuration
        /// <summary>
        /// Opens the export prompt, whose two actions both lead to the same method. The dialog
        /// passes a flag that decides whether the device is read first.
        /// </summary>
        private void Button_ExportConfig_Click(object sender, RoutedEventArgs e)
        {
            // Other windows are disabled while the modal prompt is open. Because ShowDialog blocks
            // until the prompt closes, the re-enable on the last line runs only after any export
            // it triggered has finished.
            Helper_SetAllWindowsToDisabled();

            ExportPromptWindow popupWin = new ExportPromptWindow();
            popupWin.Owner = this;
            popupWin.performRetrieveAndExportConfigurationAction = Helper_PerformExportConfigurationAction;
            popupWin.performExportConfigurationWithoutRetrieveAction = Helper_PerformExportConfigurationAction;
            popupWin.ShowDialog();


            Helper_SetAllWindowsToEnabled();
        }


        /// <summary>
        /// With doRetrieveFlag true, the device configuration is retrieved first, with its own
        /// success alert suppressed. A failed or cancelled retrieval returns before the save dialog
        /// opens, so nothing is written.
        /// </summary>
        private void Helper_PerformExportConfigurationAction(bool doRetrieveFlag)
        {
            if(doRetrieveFlag == true)
            {
                if(Helper_PerformRetrieveConfiguration(showConfirmationDialog: false) == true)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Successfully retrieved configuration from BRINOBEX.\nNow, select destination to export the configuration.", 
                        "Success", PromptAlertWindowButtonEnum.OK);

                }
                else
                {
                    return;
                }
            }


            // The dialog allows a new file name because CheckFileExists is false, but it requires
            // the chosen folder to exist because CheckPathExists is true.
            Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
            saveFileDialog.Title = "Select destination to save configuration file";
            saveFileDialog.InitialDirectory = @"";
            saveFileDialog.Filter = "zip files (*.zip)|*.zip|All files (*.*)|*.*";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.CheckFileExists = false;
            saveFileDialog.CheckPathExists = true;
            // The default name ends with today's short date, with any slashes replaced by
            // underscores so the date can be part of a file name. The resulting text depends on
            // the current culture's date format.
            saveFileDialog.FileName = "BRINOBEX_Configuration_" + DateTime.Now.Date.ToShortDateString().Replace("/", "_");
            if (saveFileDialog.ShowDialog() == true)
            {
                // Only success is announced here. Helper_ExportConfiguration shows its own alerts
                // when a step fails.
                if (Helper_ExportConfiguration(saveFileDialog.FileName).Contains("ERROR") == false)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Successfully exported the configuration file", 
                        "Success", PromptAlertWindowButtonEnum.Continue);
                }
            }
        }

        #endregion

        #region Import Configuration
        /// <summary>
        /// Copies the chosen zip into the fixed application-data path, then imports from that copy.
        /// Any exception during the copy or the import is reported as an invalid file.
        /// </summary>
        private void Button_ImportConfig_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Import configuration file";
            openFileDialog.InitialDirectory = @"";
            openFileDialog.Filter = "zip files (*.zip)|*.zip|All files (*.*)|*.*";
            openFileDialog.FilterIndex = 1;

            if (openFileDialog.ShowDialog() == true)
            {
                try
                {
                    // Handles the selected configuration file
                    #region Set Correct Path
                    // Delete the local configuration file
                    if
                    (
                        File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedAllConfigurationFileName())
                    )
                    {
                        // The old copy is deleted first because File.Copy, called without an
                        // overwrite argument, throws when the destination already exists.
                        File.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedAllConfigurationFileName());
                    }
                    // Copy the selected configuration file to temp.
                    File.Copy(openFileDialog.FileName, Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedAllConfigurationFileName());
                    #endregion

                    // Failures inside the import have already shown their own alerts, so only the
                    // success alert is shown here.
                    if (Helper_ImportConfiguration().Contains("ERROR") == false)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Successfully imported configuration.", 
                            "Information", PromptAlertWindowButtonEnum.Continue);
                    }

                    // The window is redrawn after every import attempt that did not throw, whether
                    // it succeeded or not.
                    MainWindowRedraw();
                }
                catch (Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Invalid file.\nPlease select the correct file.\nError is: " + ex.Message.ToString(), 
                        "Error", PromptAlertWindowButtonEnum.Continue);
                }
            }
        }

        /// <summary>
        /// Exports the configuration as a zip.
        /// 
        /// 1.) Generate the configruation file.
        /// 2.) Zip the configuration file into 1 "cfg/zip" file.
        /// </summary>
        public string Helper_ExportConfiguration(string zipname)
        {
            // Returns an empty string on success, "ERROR" when generating the configuration file
            // fails, and "ERROR: " followed by the exception message when building the zip throws.
            string sError = string.Empty;

            // Unlike most helpers in this file, this one's result counts as success when it is
            // non-empty. The configuration file generation on the next call is tested the same
            // way.
            if (Helper_ConfigurationController.Helper_File_GenerateEmptyFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingZ624FileName()) != string.Empty)
            {
                Console.WriteLine("Empty file created.");

                if (Helper_ConfigurationController.Helper_GenerateConfigurationFileFromLocalRepository(Helper_ApplicationPathHandler.GET_Path_AppRoamingZ624FileName()) != string.Empty)
                {
                    Console.WriteLine("Successfully exported the configuration file");
                }
                else
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Unable to export the configuration files.\nPlease try again or reinstalling the software.",
                        "Failed", PromptAlertWindowButtonEnum.Continue);
                    sError = "ERROR";
                }
            }
            else
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Unable to export the configuration files.\nPlease try again or reinstalling the software.", 
                    "Failed", PromptAlertWindowButtonEnum.Continue);
                sError = "ERROR";
            }

            // Builds the archive in a temp folder. The configuration file is copied in under a
            // fixed name, the slave folder is copied in as "slaves", and the folder's contents are
            // then zipped to zipname.
            try
            {
                // The existing file is removed first because ZipFile.CreateFromDirectory throws
                // when the destination file already exists.
                if (File.Exists(zipname))
                {
                    File.Delete(zipname);
                }

                String tempPath = Helper_ApplicationPathHandler.GET_Path_AppRoamingTempFolderName();
                // CreateDirectory does nothing if the folder already exists, and the copy
                // overwrites, so a temp folder left behind by an earlier run does not stop this
                // export.
                Directory.CreateDirectory(tempPath);
                File.Copy(Helper_ApplicationPathHandler.GET_Path_AppRoamingZ624FileName(), tempPath + "\\BRINOBEX.cfg", true);
                MainWindowHelper.Helper_CopyDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName(), tempPath + "\\slaves");
                // Both helpers run after the files are copied into the temp folder and before the
                // archive is created. Any changes they make to files in that folder are therefore
                // included in the zip.
                Helper_WallpanelHandler.Helper_NormaliseExportedSlaveVersionJson();
                Helper_RemotesConfigurationHandler.Helper_Remotes_CustomUpdateRemotesConfiguration();
                ZipFile.CreateFromDirectory(tempPath, zipname);
                // The temp folder is deleted only after the zip has been created. If an earlier
                // step throws, the folder is left in place.
                Directory.Delete(tempPath, true);
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not zip file. Original error: " + ex.Message, 
                    "Error", PromptAlertWindowButtonEnum.Continue);
                sError = "ERROR: " + ex.Message.ToString();
            }

            return sError;
        }


        /// <summary>
        /// Imports the configuration zip file.
        /// 
        /// 1.) Unzips the "selected" configuration file.
        /// 2.) Once success.
        /// 
        /// </summary>
        private string Helper_ImportConfiguration()
        {
            // Returns an empty string on success, "ERROR" when the unzip reports a failure, and a
            // message starting with "ERROR: " when the readback chain fails.
            string sError = string.Empty;

            // The unzip result must be exactly empty before the extracted files are read. Its own
            // alerts have already explained any failure.
            if (Helper_UnzipAllConfigurationsZipFile() == string.Empty)
            {
                if
                (
                    Helper_ConfigurationController.Helper_ReadbackDownloadedConfigurationFile() == string.Empty
                    && Helper_ConfigurationController.Helper_ReadLocalRepositoryAndWriteToUI() == true
                    && Helper_WallpanelHandler.Helper_ReadLocalSlaveFolderAndWriteToUI() == true
                )
                {
                    // Unlike retrieval, import also tries to give a valid slot number to any
                    // wallpanel whose slot number is invalid. This runs before the property
                    // refresh, so the refreshed objects see the allocated slots.
                    Helper_WallpanelHandler.Helper_ReadLocalSlaveFolderAndTryToAllocateSlotNumberIfSlotNumberIsInvalidAndWriteToUI();

                    Helper_RefreshWallpanelsUIValueFromRepository();
                    MainWindowRedraw();
                }
                else
                {
                    return "ERROR: Failed to import configuration.";
                }
            }
            else
            {
                return "ERROR";
            }

            return sError;
        }

        /// <summary>
        /// Replaces the local audio configuration file and slave folder with the contents of the
        /// zip in the application-data path. Each failure shows an alert and returns a message
        /// starting with "ERROR: ".
        /// </summary>
        private string Helper_UnzipAllConfigurationsZipFile()
        {
            string sError = string.Empty;

            try
            {
                if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedAllConfigurationFileName()))
                {
                    #region Force Remove Previous File of Audio and Wallpanel Configuration Before Import
                    // ZipFile.ExtractToDirectory fails when an entry would overwrite an existing
                    // file. For that reason the old configuration file and slave folder are
                    // removed before extracting, and a failure to remove either one stops the
                    // import.
                    if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingZ624FileName()))
                    {
                        try
                        {
                            File.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingZ624FileName());
                        }
                        catch (Exception ex)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage(
                                $"There is an issue with deleting the audio configuration file.\nIssue is: {ex.Message.ToString()}"
                                , "Default configuration"
                                , PromptAlertWindowButtonEnum.Confirm);

                            return $"ERROR: {ex.Message.ToString()}";
                        }
                    }

                    if (Directory.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName()))
                    {
                        try
                        {
                            Directory.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName(), true);
                        }
                        catch (Exception ex)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage(
                                $"There is an issue with deleting the slave folder.\nIssue is: {ex.Message.ToString()}"
                                , "Default configuration"
                                , PromptAlertWindowButtonEnum.Confirm);

                            return $"ERROR: {ex.Message.ToString()}";
                        }
                    }
                    #endregion

                    try
                    {
                        // The folders are recreated after the slave folder was deleted above, and
                        // the archive is then extracted into the application's root data folder.
                        Helper_ApplicationPathHandler.Helper_CreateDirectories();
                        ZipFile.ExtractToDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedAllConfigurationFileName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderName());
                    }
                    catch (Exception ex)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage(
                            $"There is an issue with extracting the configuration zip file.\nIssue is: {ex.Message.ToString()}"
                            , "Error"
                            , PromptAlertWindowButtonEnum.Continue);

                        return $"ERROR: {ex.Message.ToString()}";
                    }
                }
                else
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("The zipped configuration file does not exist.", 
                        "Error", PromptAlertWindowButtonEnum.Continue);
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage(
                    $"There is an issue with extracting the zip file.\nIssue is: {ex.Message.ToString()}"
                    , "Error"
                    , PromptAlertWindowButtonEnum.Continue);

                return $"ERROR: {ex.Message.ToString()}";
            }


            return sError;
        }
        #endregion

        #region UI Methods
        /// <summary>
        /// Reads MainWindow_DeviceIsConnectedFlag and switches every connection-related control to
        /// match it. The connected and disconnected branches are exact mirror images, so each
        /// control's state depends only on that flag.
        /// </summary>
        public void MainWindow_HandleDeviceIsConnectedUIEnableDisable()
        {
            if (MainWindow_DeviceIsConnectedFlag)
            {
                MainWindow_DeviceIsConnectedFlag = true;                                         /* Leave for legacy code purpose. */
                button_Connect_Serial.IsEnabled = false;                                         // disable the connect button      
                button_Disconnect_Serial.IsEnabled = true;                                       // enable the disconnect button   
                button_SendConfiguration.IsEnabled = true;                                       // enable the send configuration button   
                button_RetrieveConfiguration.IsEnabled = true;                                   // enable the retrieve configuration button   
                comboBox_comport.IsEnabled = false;                                              // disable the com combobox   
                button_Discover_Serial.IsEnabled = false;                                        // disable the discover button   
                button_UpdateFirmware.IsEnabled = true;                                          // enable the update firmware   
                button_About.Visibility = Visibility.Visible;                                    // show the about button
            }
            else
            {
                MainWindow_DeviceIsConnectedFlag = false;                                        /* Leave for legacy code purpose. */
                button_Connect_Serial.IsEnabled = true;                                          // enable the connect button      
                button_Disconnect_Serial.IsEnabled = false;                                      // disable the disconnect button   
                button_SendConfiguration.IsEnabled = false;                                      // disable the send configuration button   
                button_RetrieveConfiguration.IsEnabled = false;                                  // disable the retrieve configuration button   
                comboBox_comport.IsEnabled = true;                                               // enable the com combobox   
                button_Discover_Serial.IsEnabled = true;                                         // enable the discover button   
                button_UpdateFirmware.IsEnabled = false;                                         // disable the update firmware   
                button_About.Visibility = Visibility.Hidden;                                     // hide the about button
            }
        }

        private void button_Connect_COMS_Click(object sender, RoutedEventArgs e)
        {
            // Holding the B key while clicking Connect passes false to
            // MainWindow_Initiate_Session. A normal click passes true.
            bool bExpert = !Keyboard.IsKeyDown(Key.B);
            MainWindow_Initiate_Session(bExpert);
        }

        private void Button_Disconnect_COMS_Click(object sender, RoutedEventArgs e)
        {
            // The About sub-window is closed before the session ends, if one is open.
            if (AboutSubWindow != null)
            {
                AboutSubWindow.Close();
            }

            MainWindow_Deinit_Session();
        }
        #endregion
    }
}
