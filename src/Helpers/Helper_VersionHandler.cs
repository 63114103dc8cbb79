/*
 * Checks whether the connected device's firmware suits this application and drives firmware
 * updates that keep the device's configuration. The device's version comes from its "get device
 * version app" reply and is matched against a compatibility table loaded once into a static list.
 * The application's side comes from the running assembly's version and from the name of the
 * bundled disk-and-tone image. The check method compares the two and either lets the caller
 * continue, offers an optional update, or forces one through MainWindow.UpdateFirmware. The update
 * routines run a fixed order over the main window's serial session: reconnect, rebuild local
 * configuration from the device, back up repository values, flash or format, push wallpanels and
 * configuration back, restore values, then finish with auto pairing and the slave list, or a reset
 * and reconnect. Private helpers send accessory images to the device's D: drive over XMODEM and
 * wait behind a progress bar.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using PelteNia.DialogBoxes;
using PelteNia.Properties;
using PelteNia.Repository;

namespace PelteNia.Helpers
{
    /// <summary>
    /// Holds only static members. Every method reaches the device through
    /// Application.Current.MainWindow cast to MainWindow, so each one depends on that window being
    /// the open main window. The two static fields below are shared by all calls.
    /// </summary>
    public class Helper_VersionHandler
    {
        public Helper_VersionHandler()
        {
            // Default Consturctor
        }
        /// <summary>
        /// Shared info window, created when the type is first initialised. The V0.31.0 routine
        /// replaces it with a new window that it shows. The testing and general update routines
        /// print to whatever instance the field holds at that moment, and they never call Show on
        /// it.
        /// </summary>
        static InfoPopupWindow infoPopupWindow = new InfoPopupWindow();

        /// <summary>
        /// Compatibility table, built once by VersionControl_GenerateCompatibleVersionTable on
        /// first use of this class; nothing in this class rebuilds or changes it afterwards. Each
        /// entry pairs a firmware version with a UI version. The device query uses it to find a UI
        /// version by an exact firmware match. The version check filters it first by UI major, then
        /// by firmware major.
        /// </summary>
        private static List<RepoConfig.VersionNumbers> versionNumbers_MasterList = VersionControl.VersionControl_GenerateCompatibleVersionTable();
        /// <summary>
        /// Each member has an explicit numeric value, so any stored or compared integer keeps its
        /// meaning if the members are reordered.
        /// </summary>
        public enum VersionUpdateTypeEnum
        {
            NoUpdateRequired = 0,
            Compulsory = 1,
            Optional = 2,
            Unsupported = 3
        }

        /// <summary>
        /// Member names double as file-name keys. Helper_UpdateAccessoryFirmware upper-cases a
        /// member's name and searches for it in the device's directory listing and in the bundled
        /// .bin file names. Renaming a member therefore changes which files are deleted and sent.
        /// </summary>
        public enum AccessoryFirmwareModel
        {
            WP10 = 0,
            WP4R = 1,
            WPBT = 2,
            ZMPS = 3,
            ISCP = 4
        }


        /// <summary>
        /// Asks the device for its application firmware version and writes Major, Minor and Build
        /// into FirmwareVersion of the passed-in value. It then copies UIVersion from the first
        /// table entry with the same three firmware numbers. Returns an empty string on success and
        /// an "ERROR: ..." text otherwise. Fields written before a failure keep their new values,
        /// because the argument is passed by ref. The version check looks for the "Cannot find the
        /// compatible UIVersion" wording to tell unknown firmware apart from a communication or
        /// parse failure.
        /// </summary>
        public static string VersionController_GetVersionNumbersFromExistingBRINOBEX(ref RepoConfig.VersionNumbers versionNumbersWithinExistingBRINOBEX)
        {
            string response;
            String[] response_Arr_Str = null;
            List<string> versionNumbers_Within_Accessories_DiscoveredWithinExistingBRINOBEX = new List<string>();

            try
            {
                string response_Processed;
                // If the main window is not a MainWindow, this cast throws InvalidCastException;
                // the catch below returns that as the generic error text.
                MainWindow mainWindow2 = (MainWindow)Application.Current.MainWindow;

                // Single request and single-line reply over the main window's serial session. If
                // the reply is null, the ToLower call below throws and the catch turns that into
                // the generic error.
                response = mainWindow2.MainWindow_SendCommand_ReturnSingleLineReply("get device version app"); // Sends get version to the BRINOBEX
                // Reduces the reply to dotted numbers. It lower-cases the text, strips the echoed
                // "reply device version app" prefix, quotes and brackets, then turns commas into
                // dots. For example, REPLY DEVICE VERSION APP "[1,2,3]" becomes "1.2.3".
                response_Processed = response.ToLower().Replace("reply device version app", "").Replace("\"", "").Replace("[", "").Replace("]", "").Replace(",", ".").Trim();
                // A reply with fewer than three parts makes the [1] or [2] access below throw
                // IndexOutOfRangeException. That ends in the catch block, not in one of the
                // per-field parse errors.
                response_Arr_Str = response_Processed.Split('.');
                // Any non-numeric first part, such as an error text echoed by the device, fails
                // here and returns the major-version error before Minor or Build is touched.
                if (Int32.TryParse(response_Arr_Str[0], out int result)) // Convert string to int, first version is major then is minor and build 
                {
                    versionNumbersWithinExistingBRINOBEX.FirmwareVersion.Major = result;
                }
                else
                {
                    return "ERROR: Failed in parsing BRINOBEX firmware major version";
                }

                if (Int32.TryParse(response_Arr_Str[1], out int result2))
                {
                    versionNumbersWithinExistingBRINOBEX.FirmwareVersion.Minor = result2;
                }
                else
                {
                    return "ERROR: Failed in parsing BRINOBEX firmware minor version";
                }

                if (Int32.TryParse(response_Arr_Str[2], out int result3))
                {
                    versionNumbersWithinExistingBRINOBEX.FirmwareVersion.Build = result3;
                }
                else
                {
                    return "ERROR: Failed in parsing BRINOBEX firmware build version";
                }


                bool found = false;
                foreach (RepoConfig.VersionNumbers versionNumbers in  versionNumbers_MasterList) // loop through hardcoded the list, trying to allocate the UIVersion that matches FirmwareVersion from the above
                {
                    // All three numbers must match exactly. There is no nearest-version fallback,
                    // so firmware 1.2.4 does not pick up the entry for 1.2.3.
                    if (versionNumbersWithinExistingBRINOBEX.FirmwareVersion.Major == versionNumbers.FirmwareVersion.Major &&
                        versionNumbersWithinExistingBRINOBEX.FirmwareVersion.Minor == versionNumbers.FirmwareVersion.Minor &&
                        versionNumbersWithinExistingBRINOBEX.FirmwareVersion.Build == versionNumbers.FirmwareVersion.Build)
                    {
                        versionNumbersWithinExistingBRINOBEX.UIVersion.Major = versionNumbers.UIVersion.Major;
                        versionNumbersWithinExistingBRINOBEX.UIVersion.Minor = versionNumbers.UIVersion.Minor;
                        versionNumbersWithinExistingBRINOBEX.UIVersion.Build = versionNumbers.UIVersion.Build;
                        found = true;
                        // The first match wins, so if the table holds duplicate firmware entries,
                        // the earliest one supplies the UI version.
                        break;
                    }
                }

                if (found == false)
                {
                    // VersionController_PerformVersionCheckAndAction checks for this text with
                    // Contains. It then shows the incompatible-software alert and returns false,
                    // and offers no update.
                    return "ERROR: Cannot find the compatible UIVersion from the existing BRINOBEX Firmware";
                }
              }
            catch (Exception ex)
            {
                // Every exception becomes this one error string with the exception message
                // appended. That includes index and null errors caused by a short or missing
                // reply.
                return "ERROR: Something went wrong trying to retrieve version info from the BRINOBEX device. Error was: " + ex.Message.ToString();
            }

            // An empty string means success to every caller in this class that tests the result.
            return string.Empty;
        }


        /// <summary>
        /// Fills UIVersion from the running assembly's version, and FirmwareVersion from the
        /// disk-and-tone image name in the installation firmware folder. Returns empty on success,
        /// or an error string on a parse failure or exception. If no matching .bin file exists,
        /// FirmwareVersion is left as it was and the method still returns empty.
        /// </summary>
        public static string VersionController_GetVersionNumbersFromCurrentUI(ref RepoConfig.VersionNumbers versionNumbersFromCurrentUI)
        {
            try
            {
                // Get the UIVersion from the assembly
                versionNumbersFromCurrentUI.UIVersion.Major = Assembly.GetExecutingAssembly().GetName().Version.Major;
                versionNumbersFromCurrentUI.UIVersion.Minor = Assembly.GetExecutingAssembly().GetName().Version.Minor;
                // Only Major, Minor and Build of the assembly version are copied; the Revision
                // part takes no part in any comparison here.
                versionNumbersFromCurrentUI.UIVersion.Build = Assembly.GetExecutingAssembly().GetName().Version.Build;

                // Getting the current UI firmware version by going through the firmware folder and find out one with BRINOBEX_ prefix
                // Get all the bin files
                foreach (string file in Directory.GetFiles(Helper_ApplicationPathHandler.GET_Path_InstallationFirmwareFolderName(), "*.bin"))
                {
                    // Keeps only the text after the last backslash, so folder names in the path
                    // cannot cause or block the device-name match below.
                    string filenameOnly = file.Substring(file.LastIndexOf("\\") + 1);
                    // Every matching file overwrites the FirmwareVersion fields, so when there are
                    // several images the last one returned by Directory.GetFiles decides the
                    // result. That method does not guarantee any order.
                    if (filenameOnly.ToLower().Contains(".bin") && filenameOnly.ToUpper().Contains("BRINOBEX")) // Only filter for those with "BRINOBEX"
                    {
                        // Strips ".BIN" and the upper-cased disk-and-tone "_V" prefix, then treats
                        // underscores as dots. For example, a name ending in
                        // DiskAndToneImage_V1_2_3.bin gives 1, 2, 3. A matching file with any
                        // other prefix keeps its leading name text, so tmp[0] is not numeric and
                        // the major parse returns an error.
                        string[] tmp = filenameOnly.ToUpper().Replace(".BIN", "").Replace("BRINOBEX_DISKANDTONEIMAGE_V", "").Replace("_", ".").Trim().Split('.');
                        if (Int32.TryParse(tmp[0], out int result)) // Convert string to int, first version is major then is minor and build 
                        {
                            versionNumbersFromCurrentUI.FirmwareVersion.Major = result;
                        }
                        else
                        {
                            return "ERROR: Failed in parsing firmware major version from the current UI";
                        }
                        if (Int32.TryParse(tmp[1], out int result2))
                        {
                            versionNumbersFromCurrentUI.FirmwareVersion.Minor = result2;
                        }
                        else
                        {
                            return "ERROR: Failed in parsing firmware minor version from the current UI";
                        }
                        if (Int32.TryParse(tmp[2], out int result3))
                        {
                            versionNumbersFromCurrentUI.FirmwareVersion.Build = result3;
                        }
                        else
                        {
                            return "ERROR: Failed in parsing firmware build version from the current UI";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This catches a missing firmware folder, where Directory.GetFiles throws
                // DirectoryNotFoundException. It also catches index errors from image names with
                // fewer than three version parts.
                return "ERROR: Something goes wrong during getting version from the UI. Error was: " + ex.Message.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the device query's error text. In offline mode it returns an empty string and
        /// does not contact the device at all. Either way, UIVersion is then overwritten with the
        /// running assembly's version, replacing any UIVersion the device lookup took from the
        /// compatibility table. FirmwareVersion keeps whatever the device query wrote, or its prior
        /// value when offline.
        /// </summary>
        public static String VersionController_GetCurrentOperatingVersionNumbers(ref RepoConfig.VersionNumbers versionNumbers)
        {
            string response = string.Empty;
            // In offline mode the serial round trip is skipped entirely, so FirmwareVersion
            // reaches the caller unchanged.
            if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag != true)
            {
                response = VersionController_GetVersionNumbersFromExistingBRINOBEX(ref versionNumbers);                                
            }
            versionNumbers.UIVersion.Major = Assembly.GetExecutingAssembly().GetName().Version.Major;
            versionNumbers.UIVersion.Minor = Assembly.GetExecutingAssembly().GetName().Version.Minor;
            versionNumbers.UIVersion.Build = Assembly.GetExecutingAssembly().GetName().Version.Build;

            return response;
        }

        /// <summary>
        /// Runs the full backup-and-reflash sequence. It asks for confirmation, rebuilds local
        /// configuration from the device, backs up repository values and flashes a disk-and-tone
        /// image twice over XMODEM. It then pushes wallpanels and configuration back, restores the
        /// backed-up values, stops auto pairing, rebuilds the slave pairing table and restores auto
        /// pairing. Returns empty on success, "CANCEL" when the user or a dialog stops it, and
        /// "ERROR" or an "ERROR: ..." text otherwise. Any exception inside the try block is shown
        /// in a popup and returned as "ERROR".
        /// </summary>
        public static String VersionController_PerformBackupAndFirmwareUpdate_V0_31_0()
        {
         
            // The prompt comes before any device traffic or file change, so cancelling here leaves
            // both the device and the local files untouched.
            bool popupResult = MainWindowHelper.Helper_Popup_ShowPromptMessage("To use the BRINOBEX with this application, a firmware update is required.\n\n" +
                "Please remove the SD card now as it may corrupt the update process!\n\n" +
                "An extended firmware update is required from the current detected version so it will be loaded twice.\n" +
                "Updating the firmware will erase your current offline application settings.\n" +
                "Before proceeding, please go back and use \"Export Configuration\" to back up your settings.\n\n" +
                "Select \"Continue\" only if you are ready to update the firmware.", "Firmware Update", PromptPopupWindowButtonEnum.ContinueCancel);
            if (popupResult != true)
            {
                return "CANCEL";
            }
            

            try
            {
                MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;

                // Destination of the zipped export written after flashing. The path is read before
                // any step so the same file is used later.
                string fullname_ConfigurationBackup = Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedAllConfigurationFileName();

                // This must run before the reconnect and the read-back below. The method never
                // restarts the updater itself, neither on success nor on any early return.
                mainWindow.StopUpdater();

                // Creates and shows a new window and stores it in the shared static field. The
                // testing and general routines then print to this instance.
                infoPopupWindow = new InfoPopupWindow();
                infoPopupWindow.Show();
                infoPopupWindow.InfoWindow_PrintMessage("Connecting to BRINOBEX");
                // Redo the COM port connection
                if (((MainWindow)Application.Current.MainWindow).MainWindow_Reconnect_To_SelectedComport_WithRetries() != string.Empty)
                {
                    // Failed to connect to the device
                    infoPopupWindow.InfoWindow_PrintMessage(@"Error: There is an issue with connecting to the device.
Please try again.");
                    // Returns before the local configuration is removed, so a failed connection
                    // leaves the existing local files in place.
                    return "ERROR";
                }

                // From here on the local configuration is deleted. Any later failure leaves only
                // what has been read back from the device up to that point.
                Helper_WallpanelHandler.Helper_RemoveExistingLocalConfiguration();
                Helper_ApplicationPathHandler.Helper_CreateDirectories();

                // Default the repo and read back the configuration from the device
                mainWindow.DefaultRepo("a");
                // Order matters here. The repository is first reset to defaults and only then
                // filled from the device, so the backup taken later holds this device's read-back
                // values on top of defaults.
                mainWindow.MainWindow_ReadBackDeviceConfig();

                string downloadResult = Helper_ConfigurationController.Helper_DownloadConfigurationFileFromFirmware();
                string response3 = Helper_WallpanelHandler.Helper_DownloadSlavesConfigFromDevice(false);
                // The exact "File does not exist in the firmware." error is accepted as a normal
                // result. Any other configuration download error, or any slave download error,
                // aborts. In the inner test, && short-circuits, so a failed configuration
                // read-back skips both UI loads.
                if (((downloadResult == string.Empty) || (downloadResult == "ERROR: File does not exist in the firmware.")) && (response3 == string.Empty))
                {
                    // Try to read back existing configuration
                    if ((Helper_ConfigurationController.Helper_ReadbackDownloadedConfigurationFile() == String.Empty) &&
                        (Helper_ConfigurationController.Helper_ReadLocalRepositoryAndWriteToUI() == true) &&
                        (Helper_WallpanelHandler.Helper_ReadLocalSlaveFolderAndWriteToUI() == true))
                    {
                        // Runs only after all three read-backs have succeeded. The refresh that
                        // follows puts the read-back repository values back into the wallpanel UI
                        // before the backup step.
                        Helper_WallpanelHandler.Helper_ReadLocalSlaveFolderAndTryToAllocateSlotNumberIfSlotNumberIsInvalidAndWriteToUI();
                        // Need to renew the backup with the existing setting of the device
                        mainWindow.Helper_RefreshWallpanelsUIValueFromRepository();
                    }
                    else
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage(@"Failed to readback configuration, please try again.

If problem persisted, please perform factory reset from the front panel.", "Information", PromptAlertWindowButtonEnum.Continue);
                       
                        return "ERROR";
                    }
                }
                else
                {

                    string tempErrorMsg= string.Empty;
                    // Builds the alert text: both errors as a two-line list starting with dashes,
                    // or the single error on its own. The accepted missing-file text is non-empty,
                    // so when only the slave download failed, both lines are still shown. Example:
                    // "ERROR: File does not exist in the firmware." and "ERROR: Y" give "- ERROR:
                    // File does not exist in the firmware.\n- ERROR: Y".
                    if((downloadResult!=string.Empty)&&(response3!=string.Empty))
                    {
                        tempErrorMsg += ("- " + downloadResult);
                        tempErrorMsg += ("\n");
                        tempErrorMsg += ("- " + response3);
                    }
                    else if(downloadResult!=string.Empty)
                    {
                        tempErrorMsg += downloadResult;
                    }
                    else if (response3!=string.Empty)
                    {
                        tempErrorMsg += response3;
                    }
                    MainWindowHelper.Helper_Popup_ShowAlertMessage(@"Failed to readback configuration, please try again.

If problem persisted, please perform factory reset from the front panel.

Error: "+"\n" + tempErrorMsg.ToString()+"\n", "Information", PromptAlertWindowButtonEnum.Continue);
                    return "ERROR";
                }

                //  ***** VERSION  0 . 31 . 0 *****
                //  ******************************************

                // Backup settings 
                string backupError = mainWindow.Helper_PerformBackupOfRepositoryValues();
                // A backup failure is not fatal. The user may continue, and the restore step below
                // is then skipped because backupError is still non-empty.
                if (backupError != string.Empty)
                {
                    // The "ERROR:" prefix is removed so that only the detail appears after "Error
                    // is:" in the prompt.
                    bool popupResult_2 = MainWindowHelper.Helper_Popup_ShowPromptMessage("Settings backup failed.\nUpdate will continue, but the product may lose its settings.\n\nDo you wish to go ahead?\nAlternatively, cancel the update, perform power cycle and try again.\n\nError is:" + backupError.Replace("ERROR:", ""), "Failed to back-up product settings", PromptPopupWindowButtonEnum.ContinueCancel);
                    if (popupResult_2 != true)
                    {
                        return "CANCEL";
                    }
                }

                // ******* Firmware update use known firmware image ********
                string folderpath = AppDomain.CurrentDomain.BaseDirectory + @"Firmware\";
                // The preferred image is this fixed name in the Firmware folder under the
                // application base directory. The user is asked to pick a file only when this one
                // is missing.
                string knownFirmwareName = @"BRINOBEX_DiskAndToneImage_V1.0.0.bin";
                string fwImageToLoad = folderpath + knownFirmwareName;

                if (File.Exists(fwImageToLoad) == false)
                {
                    Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
                    openFileDialog.Title = "Load firmware application file";
                    openFileDialog.InitialDirectory = folderpath;
                    openFileDialog.Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*";
                    openFileDialog.FilterIndex = 1;

                    if (openFileDialog.ShowDialog() == false)
                    {
                        return "CANCEL";
                    }
                        
                    // A picked file is accepted only if its full path contains the disk-and-tone
                    // image name. string.Contains is ordinal and case-sensitive, so a lower-case
                    // or renamed copy is refused and the method returns "CANCEL".
                    if (File.Exists(openFileDialog.FileName) && openFileDialog.FileName.Contains(@"BRINOBEX_DiskAndToneImage"))
                    {
                        fwImageToLoad = openFileDialog.FileName;
                    }
                    else
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Invalid firmware file selected. Please try again.", "File Invalid", PromptAlertWindowButtonEnum.OK);
                        return "CANCEL";
                    }
                }

                // A failed flash returns before wallpanels or configuration are written back, so
                // the backed-up repository values are not restored on this path.
                if (!mainWindow.UpdateFirmware_SERIAL_VIA_XMODEM(fwImageToLoad,false,false))
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failure during firmware update Please try again.", "Firmware update failed.", PromptAlertWindowButtonEnum.OK);
                    return "ERROR";
                }

                // After the V0.31 update, do it again twice to ensure it has been updated
                if (!mainWindow.UpdateFirmware_SERIAL_VIA_XMODEM(fwImageToLoad, false, false))
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failure during firmware update Please try again.", "Firmware update failed.", PromptAlertWindowButtonEnum.OK);
                    return "ERROR";
                }

                // After flashing, every wallpanel held in the UI is sent to the device before the
                // configuration export and upload.
                RepoManagement.PerformSendAllUIWallpanelsToFirmware();
                

                // Backup and restore the timestamp
                string exportConfigResult = mainWindow.Helper_ExportConfiguration(fullname_ConfigurationBackup);
                // The export to the roaming zip must succeed before the device configuration file
                // is uploaded. If the export fails, that failure is stored as the upload error, so
                // the restore check below reports it.
                string uploadResult = string.Empty;
                if (!exportConfigResult.Contains("ERROR"))
                {
                    uploadResult = Helper_ConfigurationController.Helper_UploadDeviceConfigurationFileToFirmware();
                    if (uploadResult == string.Empty)
                    {
                        mainWindow.Helper_RefreshWallpanelsUIValueFromRepository();
                    }
                }
                else
                {
                    uploadResult = "ERROR: Failed to export configuration.";
                }

                // Restore runs only when the backup succeeded. If both restore and upload fail,
                // only the restore error is shown; if just one fails, that one's text is shown.
                // Both cases return "ERROR" before the auto-pairing and slave-list steps, so those
                // steps are skipped.
                if (backupError == string.Empty)
                {
                    string restoreResult = mainWindow.Helper_PerformRestoreOfRepositoryValues();
                    if ((restoreResult != string.Empty) && (uploadResult != string.Empty))
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to restore the configuration and product settings.\nPlease re-configure them again.\n\n Error is: " + restoreResult, "Backup restore failed.", PromptAlertWindowButtonEnum.OK);
                        return "ERROR";
                    }
                    else if ((restoreResult != string.Empty) || (uploadResult != string.Empty))
                    {
                        string detailErrors = (restoreResult != string.Empty) ? restoreResult : uploadResult;
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to restore the configuration.\nPlease re-configure the settings manually.\n\n Error is: " + detailErrors, "Backup restore failed.", PromptAlertWindowButtonEnum.OK);
                        return "ERROR";
                    }
                }
                else
                {
                    // Do nothing, since we have been prompted before
                }

                // Retry budget for stopping auto pairing: up to 20 rounds. Each round sends the
                // stop command once, then polls for the reply every 100 ms for about one second.
                bool requestingAgain = true;
                int requestRetryAttempt = 20;
                ObservableCollection<string> requestRetryLog = new ObservableCollection<string>();

                while(requestingAgain && requestRetryAttempt>0)
                {
                    // Sent without reading a reply, so the reply stays in the serial input and is
                    // collected by the polling loop below.
                    mainWindow.MainWindow_SendCommand_NoReadReply("auto pairing stop" + "\n");
                    int oneSecondAttempt = 10; //Checking if the response has been returned for 1 sec
                    // This is reset for each round, so text from an earlier round cannot satisfy
                    // the checks. Within a round, reads are appended, so a reply split across
                    // several reads still matches.
                    string autoPairingResponse = string.Empty;
                    while(oneSecondAttempt > 0)
                    {
                        oneSecondAttempt--;
                        autoPairingResponse += mainWindow.MainWindow_ReadComms_ReadExisting();
                        // Both words must appear somewhere in the collected text, in any order.
                        // The text is lower-cased first, so case does not matter.
                        if (autoPairingResponse.ToLower().Contains("stopped") && autoPairingResponse.ToLower().Contains("success"))
                        {
                            requestingAgain = false;
                            break;
                        }
                        else if (autoPairingResponse.ToLower().Contains("busy") && autoPairingResponse.ToLower().Contains("success"))
                        {
                            // A busy reply uses up one attempt and adds a "busy" log entry. It
                            // waits 500 ms before the next round sends the stop command again.
                            requestingAgain = true;
                            requestRetryAttempt--;
                            requestRetryLog.Add("busy");
                            MainWindowHelper.Helper_WaitForXMilliSeconds(500);
                            break;
                        }

                        MainWindowHelper.Helper_WaitForXMilliSeconds(100);
                    }
                    // Zero means all ten polls passed without either reply. The round is logged as
                    // "timeout" and uses up one attempt. A device that never answers goes through
                    // all 20 rounds, roughly 20 seconds plus the read time, and then the alert
                    // below lists twenty timeouts.
                    if (oneSecondAttempt == 0)
                    {
                        requestRetryLog.Add("timeout");
                        requestRetryAttempt--;
                    }
                }
                // If auto pairing could not be stopped, the only effect is an alert. The method
                // still goes on to rebuild the slave list.
                if (requestingAgain)
                {
                    if (requestRetryAttempt == 0)
                    {
                        // Log entries are numbered from 1 as two digits and joined with line
                        // breaks, for example "[01] busy" then "[02] timeout".
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Unable to stop the auto pair functionality in the firmware. It could be busy all the time or not replying at all. Log: " + string.Join("\n",requestRetryLog.Select((string msg, int i) => $"[{i + 1:00}] {msg}")), "Failed to stop auto pair", PromptAlertWindowButtonEnum.Continue);
                    }
                    else
                    {
                        Console.WriteLine("ERROR: requestAgain is true and requestRetryAttempt is not exhausted yet");
                    }
                }

                string response2 = string.Empty;
                // An empty console reply is treated as failure. This returns before "auto pairing
                // restore" is sent, so on this path auto pairing is left stopped.
                if (mainWindow.MainWindow_SendCommand_Console("slave rebuild list") == String.Empty)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage(@"ERROR: Rebuilding the pairing table failed, please perform power cycle and attempt to re-save all wallpanels again to apply the changes.", "Attention", PromptAlertWindowButtonEnum.OK);
                    return "ERROR: Rebuilding the pairing table failed";
                }
                else
                {
                    // Runs only when the pairing-table rebuild returned a non-empty reply.
                    RepoManagement.PerformTriggerSlaveUpdateToAllWallpanels();
                }


                // A failed restore only shows an alert. The success message and the empty return
                // value still follow.
                if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("auto pairing restore") == String.Empty)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("ERROR: Failed to restore auto pairing functionality, please perform power cycle to restore this functionality.", "Attention", PromptAlertWindowButtonEnum.OK);
                }

                MainWindowHelper.Helper_Popup_ShowAlertMessage(@"Firmware has been updated successfully.
Device configuration backup and restore is now completed.", "Success", PromptAlertWindowButtonEnum.Continue);
            }
            catch (Exception ex)
            {
                // Exceptions from any step inside the try block end up here. Steps already carried
                // out on the device or in local files are not undone.
                MainWindowHelper.Helper_Popup_ShowAlertMessage(@"Failed to perform backup and update firmware. Please try again.

If problem persisted, please perform factory reset from the front panel.

Error is:" + ex.Message.ToString(), "Information", PromptAlertWindowButtonEnum.Continue);
                return "ERROR";
            }
            return string.Empty;
        }

        // This is for testing only, it formats the D drive instead of loading a firmware image and then restores the configuration
        public static String VersionController_PerformBackupAndFirmwareUpdate_Testing()
        {
            

            // Uses the V0.31.0 sequence with three differences. There is no opening confirmation
            // prompt, no new info window is created, and formatting the device's D: drive takes
            // the place of the image flash. The auto-pairing, slave-list and result handling are
            // the same, with the same empty, "CANCEL" and "ERROR" return values.
            try
            {
                MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;

                string fullname_ConfigurationBackup = Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedAllConfigurationFileName();

                // The updater is halted here and never restarted by this method, just as in the
                // V0.31.0 routine.
                mainWindow.StopUpdater();

                // Prints to the shared static window. Unlike the V0.31.0 routine, this method
                // neither creates that window nor shows it.
                infoPopupWindow.InfoWindow_PrintMessage("Connecting to BRINOBEX");
                // Redo the COM port connection
                if (((MainWindow)Application.Current.MainWindow).MainWindow_Reconnect_To_SelectedComport_WithRetries() != string.Empty)
                {
                    // Failed to connect to the device
                    infoPopupWindow.InfoWindow_PrintMessage(@"Error: There is an issue with connecting to the device.
Please try again.");
                    // This returns before any local files are removed.
                    return "ERROR";
                }

                // From this step on, local configuration exists only as it is read back from the
                // device.
                Helper_WallpanelHandler.Helper_RemoveExistingLocalConfiguration();
                Helper_ApplicationPathHandler.Helper_CreateDirectories();

                // Default the repo and read back the configuration from the device
                mainWindow.DefaultRepo("a");
                mainWindow.MainWindow_ReadBackDeviceConfig();

                string downloadResult = Helper_ConfigurationController.Helper_DownloadConfigurationFileFromFirmware();
                string response3 = Helper_WallpanelHandler.Helper_DownloadSlavesConfigFromDevice(false);
                // The missing-file download error is accepted here as well; any other download or
                // slave error aborts with the combined message built below.
                if (((downloadResult == string.Empty) || (downloadResult == "ERROR: File does not exist in the firmware.")) && (response3 == string.Empty))
                {
                    // Try to read back existing configuration
                    if ((Helper_ConfigurationController.Helper_ReadbackDownloadedConfigurationFile() == String.Empty) &&
                        (Helper_ConfigurationController.Helper_ReadLocalRepositoryAndWriteToUI() == true) &&
                        (Helper_WallpanelHandler.Helper_ReadLocalSlaveFolderAndWriteToUI() == true))
                    {
                        Helper_WallpanelHandler.Helper_ReadLocalSlaveFolderAndTryToAllocateSlotNumberIfSlotNumberIsInvalidAndWriteToUI();
                        // Need to renew the backup with the existing setting of the device
                        mainWindow.Helper_RefreshWallpanelsUIValueFromRepository();
                    }
                    else
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage(@"Failed to readback configuration, please try again.

If problem persisted, please perform factory reset from the front panel.", "Information", PromptAlertWindowButtonEnum.Continue);

                        return "ERROR";
                    }
                }
                else
                {

                    string tempErrorMsg = string.Empty;
                    // Same message building as above. When both results are non-empty, each one is
                    // listed on its own line starting with a dash.
                    if ((downloadResult != string.Empty) && (response3 != string.Empty))
                    {
                        tempErrorMsg += ("- " + downloadResult);
                        tempErrorMsg += ("\n");
                        tempErrorMsg += ("- " + response3);
                    }
                    else if (downloadResult != string.Empty)
                    {
                        tempErrorMsg += downloadResult;
                    }
                    else if (response3 != string.Empty)
                    {
                        tempErrorMsg += response3;
                    }
                    MainWindowHelper.Helper_Popup_ShowAlertMessage(@"Failed to readback configuration, please try again.

If problem persisted, please perform factory reset from the front panel.

Error: " + "\n" + tempErrorMsg.ToString() + "\n", "Information", PromptAlertWindowButtonEnum.Continue);
                    return "ERROR";
                }

                // Backup settings 
                string backupError = mainWindow.Helper_PerformBackupOfRepositoryValues();
                // A backup failure lets the user choose to go on. The restore further down is then
                // skipped.
                if (backupError != string.Empty)
                {
                    bool popupResult_2 = MainWindowHelper.Helper_Popup_ShowPromptMessage("Settings backup failed.\nUpdate will continue, but the product may lose its settings.\n\nDo you wish to go ahead?\nAlternatively, cancel the update, perform power cycle and try again.\n\nError is:" + backupError.Replace("ERROR:", ""), "Failed to back-up product settings", PromptPopupWindowButtonEnum.ContinueCancel);
                    if (popupResult_2 != true)
                    {
                        return "CANCEL";
                    }
                }

                string response2 = string.Empty;
                // This format takes the place of the XMODEM flash used in the other routines. An
                // empty reply aborts before any wallpanel or configuration is written back.
                if(((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs format D:") == String.Empty)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage(@"ERROR: Format d drive failed", "Attention", PromptAlertWindowButtonEnum.OK);
                    return "ERROR: Format d drive failed";
                }

            

                // Wallpanels are pushed from the UI straight after the format, before the
                // configuration export and upload.
                RepoManagement.PerformSendAllUIWallpanelsToFirmware();
         

                // Backup and restore the timestamp
                string exportConfigResult = mainWindow.Helper_ExportConfiguration(fullname_ConfigurationBackup);
                string uploadResult = string.Empty;
                // As above, an export failure is turned into an upload error so the restore check
                // reports it.
                if (!exportConfigResult.Contains("ERROR"))
                {
                    uploadResult = Helper_ConfigurationController.Helper_UploadDeviceConfigurationFileToFirmware();
                    if (uploadResult == string.Empty)
                    {
                        mainWindow.Helper_RefreshWallpanelsUIValueFromRepository();
                    }
                }
                else
                {
                    uploadResult = "ERROR: Failed to export configuration.";
                }

                // Same rules as in the V0.31.0 routine: the restore runs only after a successful
                // backup, and any restore or upload error returns "ERROR" before auto pairing is
                // touched.
                if (backupError == string.Empty)
                {
                    string restoreResult = mainWindow.Helper_PerformRestoreOfRepositoryValues();
                    if ((restoreResult != string.Empty) && (uploadResult != string.Empty))
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to restore the configuration and product settings.\nPlease re-configure them again.\n\n Error is: " + restoreResult, "Backup restore failed.", PromptAlertWindowButtonEnum.OK);
                        return "ERROR";
                    }
                    else if ((restoreResult != string.Empty) || (uploadResult != string.Empty))
                    {
                        string detailErrors = (restoreResult != string.Empty) ? restoreResult : uploadResult;
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to restore the configuration.\nPlease re-configure the settings manually.\n\n Error is: " + detailErrors, "Backup restore failed.", PromptAlertWindowButtonEnum.OK);
                        return "ERROR";
                    }
                }
                else
                {
                    // Do nothing, since we have been prompted before
                }

                bool requestingAgain = true;
                int requestRetryAttempt = 20;
                ObservableCollection<string> requestRetryLog = new ObservableCollection<string>();

                // Same auto-pairing stop loop as in the V0.31.0 routine: 20 rounds of about one
                // second each, with a 500 ms wait after each busy reply.
                while (requestingAgain && requestRetryAttempt > 0)
                {
                    mainWindow.MainWindow_SendCommand_NoReadReply("auto pairing stop" + "\n");
                    int oneSecondAttempt = 10; //Checking if the response has been returned for 1 sec
                    string autoPairingResponse = string.Empty;
                    while (oneSecondAttempt > 0)
                    {
                        oneSecondAttempt--;
                        autoPairingResponse += mainWindow.MainWindow_ReadComms_ReadExisting();
                        if (autoPairingResponse.ToLower().Contains("stopped") && autoPairingResponse.ToLower().Contains("success"))
                        {
                            requestingAgain = false;
                            break;
                        }
                        else if (autoPairingResponse.ToLower().Contains("busy") && autoPairingResponse.ToLower().Contains("success"))
                        {
                            requestingAgain = true;
                            requestRetryAttempt--;
                            requestRetryLog.Add("busy");
                            MainWindowHelper.Helper_WaitForXMilliSeconds(500);
                            break;
                        }

                        MainWindowHelper.Helper_WaitForXMilliSeconds(100);
                    }
                    if (oneSecondAttempt == 0)
                    {
                        requestRetryLog.Add("timeout");
                        requestRetryAttempt--;
                    }
                }
                if (requestingAgain)
                {
                    if (requestRetryAttempt == 0)
                    {
                        // Here the log is joined with commas instead of line breaks, so it shows
                        // on one line, for example "[01] timeout,[02] busy".
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Unable to stop the auto pair functionality in the firmware. It could be busy all the time or not replying at all. Log: " + string.Join(",", requestRetryLog.Select((string msg, int i) => $"[{i + 1:00}] {msg}")), "Failed to stop auto pair", PromptAlertWindowButtonEnum.Continue);
                    }
                    else
                    {
                        Console.WriteLine("ERROR: requestAgain is true and requestRetryAttempt is not exhausted yet");
                    } 
                }


                response2 = string.Empty;
                // An empty reply returns an error before auto pairing is restored.
                if (mainWindow.MainWindow_SendCommand_Console("slave rebuild list") == String.Empty)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage(@"ERROR: Rebuilding the pairing table failed, please perform power cycle and attempt to re-save all wallpanels again to apply the changes.", "Attention", PromptAlertWindowButtonEnum.OK);
                    return "ERROR: Rebuilding the pairing table failed";
                }
                else
                {
                    RepoManagement.PerformTriggerSlaveUpdateToAllWallpanels();
                }


                // A failed restore only alerts; the method still reports success.
                if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("auto pairing restore") == String.Empty)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("ERROR: Failed to restore auto pairing functionality, please perform power cycle to restore this functionality.", "Attention", PromptAlertWindowButtonEnum.OK);
                }

                MainWindowHelper.Helper_Popup_ShowAlertMessage(@"Firmware has been updated successfully.
Device configuration backup and restore is now completed.", "Success", PromptAlertWindowButtonEnum.Continue);
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage(@"Failed to perform backup and update firmware. Please try again.

If problem persisted, please perform factory reset from the front panel.

Error is:" + ex.Message.ToString(), "Information", PromptAlertWindowButtonEnum.Continue);
                return "ERROR";
            }
            return string.Empty;
        }


        /// <summary>
        /// General backup-and-update with no try/catch, so an exception from any step reaches the
        /// caller. It shows no confirmation prompt, flashes once, and ends by resetting the device
        /// and reconnecting. Returns empty on success, "CANCEL" if the file dialog is dismissed or
        /// an invalid file is picked, and "ERROR" otherwise.
        /// </summary>
        public static String VersionController_PerformBackupAndFirmwareUpdate()
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;
            // The updater is halted before reconnecting; this method does not restart it.
            mainWindow.StopUpdater();

            // Prints to the shared static window without creating or showing it.
            infoPopupWindow.InfoWindow_PrintMessage("Connecting to BRINOBEX");
            // Redo the COM port connection
            if (((MainWindow)Application.Current.MainWindow).MainWindow_Reconnect_To_SelectedComport_WithRetries() != string.Empty)
            {
                // Failed to connect to the device
                infoPopupWindow.InfoWindow_PrintMessage(@"Error: There is an issue with connecting to the device.
Please try again.");
                return "ERROR";
            }

            // Local configuration is deleted only after the connection has succeeded.
            Helper_WallpanelHandler.Helper_RemoveExistingLocalConfiguration();
            Helper_ApplicationPathHandler.Helper_CreateDirectories();

            // Default the repo and read back the configuration from the device
            mainWindow.DefaultRepo("a");
            mainWindow.MainWindow_ReadBackDeviceConfig();

            string downloadResult = Helper_ConfigurationController.Helper_DownloadConfigurationFileFromFirmware();
            string response3 = Helper_WallpanelHandler.Helper_DownloadSlavesConfigFromDevice(false);
            // The same acceptance rule as the other routines: a missing configuration file is
            // tolerated, every other download or slave error aborts.
            if (((downloadResult == string.Empty) || (downloadResult == "ERROR: File does not exist in the firmware.")) && (response3 == string.Empty))
            {
                // Try to read back existing configuration
                if ((Helper_ConfigurationController.Helper_ReadbackDownloadedConfigurationFile() == String.Empty) &&
                    (Helper_ConfigurationController.Helper_ReadLocalRepositoryAndWriteToUI() == true) &&
                    (Helper_WallpanelHandler.Helper_ReadLocalSlaveFolderAndWriteToUI() == true))
                {
                    Helper_WallpanelHandler.Helper_ReadLocalSlaveFolderAndTryToAllocateSlotNumberIfSlotNumberIsInvalidAndWriteToUI();
                    // Need to renew the backup with the existing setting of the device
                    mainWindow.Helper_RefreshWallpanelsUIValueFromRepository();
                }
                else
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage(@"Failed to readback configuration, please try again.

If problem persisted, please perform factory reset from the front panel.", "Information", PromptAlertWindowButtonEnum.Continue);

                    return "ERROR";
                }
            }
            else
            {

                string tempErrorMsg = string.Empty;
                if ((downloadResult != string.Empty) && (response3 != string.Empty))
                {
                    tempErrorMsg += ("- " + downloadResult);
                    tempErrorMsg += ("\n");
                    tempErrorMsg += ("- " + response3);
                }
                else if (downloadResult != string.Empty)
                {
                    tempErrorMsg += downloadResult;
                }
                else if (response3 != string.Empty)
                {
                    tempErrorMsg += response3;
                }
                MainWindowHelper.Helper_Popup_ShowAlertMessage(@"Failed to readback configuration, please try again.

If problem persisted, please perform factory reset from the front panel.

Error: " + "\n" + tempErrorMsg.ToString() + "\n", "Information", PromptAlertWindowButtonEnum.Continue);
                return "ERROR";
            }

            // Backup settings 
            string backupError = mainWindow.Helper_PerformBackupOfRepositoryValues();
            // A backup failure is confirmed with the user; if they continue, the restore step
            // later is skipped.
            if (backupError != string.Empty)
            {
                bool popupResult_2 = MainWindowHelper.Helper_Popup_ShowPromptMessage("Settings backup failed.\nUpdate will continue, but the product may lose its settings.\n\nDo you wish to go ahead?\nAlternatively, cancel the update, perform power cycle and try again.\n\nError is:" + backupError.Replace("ERROR:", ""), "Failed to back-up product settings", PromptPopupWindowButtonEnum.ContinueCancel);
                if (popupResult_2 != true)
                {
                    return "CANCEL";
                }
            }

            // ******* Firmware update use known firmware image ********
            string folderpath = AppDomain.CurrentDomain.BaseDirectory + @"Firmware\";
            // With an empty known name, fwImageToLoad is the Firmware folder itself. File.Exists
            // returns false for a directory, so the user is always asked to choose the image.
            string knownFirmwareName = @"";
            string fwImageToLoad = folderpath + knownFirmwareName;

            if (File.Exists(fwImageToLoad) == false)
            {
                Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
                openFileDialog.Title = "Load firmware application file";
                openFileDialog.InitialDirectory = folderpath;
                openFileDialog.Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*";
                openFileDialog.FilterIndex = 1;

                if (openFileDialog.ShowDialog() == false)
                {
                    return "CANCEL";
                }

                // The chosen path must exist and contain the disk-and-tone image name
                // (case-sensitive); anything else returns "CANCEL" after an alert.
                if (File.Exists(openFileDialog.FileName) && openFileDialog.FileName.Contains(@"BRINOBEX_DiskAndToneImage"))
                {
                    fwImageToLoad = openFileDialog.FileName;
                }
                else
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Invalid firmware file selected. Please try again.", "File Invalid", PromptAlertWindowButtonEnum.OK);
                    return "CANCEL";
                }
            }

            // Single flash, where the V0.31.0 routine flashes twice. A failure returns before
            // wallpanels, configuration or backed-up values are written back.
            if (!mainWindow.UpdateFirmware_SERIAL_VIA_XMODEM(fwImageToLoad, false, false))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failure during firmware update Please try again.", "Firmware update failed.", PromptAlertWindowButtonEnum.OK);
                return "ERROR";
            }

            // Wallpanels are pushed before the configuration export and upload, in the same order
            // as the other routines.
            RepoManagement.PerformSendAllUIWallpanelsToFirmware();


            // Backup and restore the timestamp
            string exportConfigResult = mainWindow.Helper_ExportConfiguration(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedAllConfigurationFileName());
            string uploadResult = string.Empty;
            // An export failure becomes the upload error, so the restore check below reports it.
            if (!exportConfigResult.Contains("ERROR"))
            {
                uploadResult = Helper_ConfigurationController.Helper_UploadDeviceConfigurationFileToFirmware();
                if (uploadResult == string.Empty)
                {
                    mainWindow.Helper_RefreshWallpanelsUIValueFromRepository();
                }
            }
            else
            {
                uploadResult = "ERROR: Failed to export configuration.";
            }

            // When both restore and upload fail, only the restore error is shown. Any failure
            // returns "ERROR" before the device is reset.
            if (backupError == string.Empty)
            {
                string restoreResult = mainWindow.Helper_PerformRestoreOfRepositoryValues();
                if ((restoreResult != string.Empty) && (uploadResult != string.Empty))
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to restore the configuration and product settings.\nPlease re-configure them again.\n\n Error is: " + restoreResult, "Backup restore failed.", PromptAlertWindowButtonEnum.OK);
                    return "ERROR";
                }
                else if ((restoreResult != string.Empty) || (uploadResult != string.Empty))
                {
                    string detailErrors = (restoreResult != string.Empty) ? restoreResult : uploadResult;
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to restore the configuration.\nPlease re-configure the settings manually.\n\n Error is: " + detailErrors, "Backup restore failed.", PromptAlertWindowButtonEnum.OK);
                    return "ERROR";
                }
            }
            else
            {
                // Do nothing, since we have been prompted before
            }
            //Reset after update
            int i = 0;
            // flag becomes true only when a reconnect attempt succeeds. reconnectErrorMsg keeps
            // the text of the last failed attempt for the final alert.
            bool flag = false;
            string reconnectErrorMsg = string.Empty;
            mainWindow.ProgressStart("Resetting device..");
            // The reset command is sent without waiting for a reply, and the session is ended
            // right after it, before any reconnect attempt.
            mainWindow.MainWindow_SendCommand_NoReadReply("reset" + "\n");
            mainWindow.MainWindow_Deinit_Session();

            // The loop index doubles as the progress percentage, 1 to 100. With a 250 ms sleep per
            // pass, giving up takes at least 25 seconds plus the time every reconnect attempt
            // takes.
            for (i = 1; i <= 100; i++)
            {
                mainWindow.ProgressUpdate(i);
                // Lets the window repaint between the blocking sleeps, so the progress bar moves
                // while this loop runs.
                MainWindowHelper.Helper_UI_AllowUIToUpdate();
                System.Threading.Thread.Sleep(250);
                try
                {
                    reconnectErrorMsg = mainWindow.MainWindow_Reconnect_To_SelectedComport_WithRetries(1);
                    // A null or empty result means the reconnect succeeded, and the loop stops
                    // early.
                    if (string.IsNullOrEmpty(reconnectErrorMsg))
                    {
                        Console.WriteLine("Reconnected to device");
                        mainWindow.ProgressStop();
                        flag = true;
                        break;
                    }
                    else
                    {
                        // A failed attempt is logged and the loop moves on to the next pass.
                        Console.WriteLine("err " + reconnectErrorMsg);
                        flag = false;
                    }
                }
                catch
                {
                    // Catch exception to avoid crash, but we not doing anything here          
                }
            }
            // Also reached after a success, where ProgressStop has already been called inside the
            // loop.
            mainWindow.ProgressStop();
            if (flag == false)
            {
                // The error shown is the one from the last failed attempt; it is empty if every
                // attempt threw instead of returning.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to reconnect to the device automatically. Please try manually.\nError is:" + reconnectErrorMsg, "Information", PromptAlertWindowButtonEnum.Continue);
                return "ERROR";
            }
            else
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage(@"Firmware has been updated successfully.
Device configuration backup and restore is now completed.", "Success", PromptAlertWindowButtonEnum.Continue);
                return string.Empty;
            }

        }


        /// <summary>
        /// Returns the full path of the first file in the installation firmware folder whose path
        /// contains the disk-image name (case-sensitive), or an empty string if there is none.
        /// Directory.GetFiles gives no ordering guarantee, so with several candidates the file
        /// system decides which one is picked.
        /// </summary>
        public static string VersionController_GetFirmwareDiskImageFilepathAndName()
        {
            string fullname = string.Empty;
            foreach (string file in Directory.GetFiles(Helper_ApplicationPathHandler.GET_Path_InstallationFirmwareFolderName()))
            {
                if (file.Contains("BRINOBEX_DiskImage"))
                {
                    fullname = file;
                    break;
                }
            }
            return fullname; ;
        }

        /// <summary>
        /// Version gate run by the caller. Returns true when the caller may continue: the versions
        /// are acceptable, an optional update was declined or not offered, or an update ran and
        /// UpdateFirmware returned true. Returns false when the caller should stop: incompatible
        /// software, a required update was cancelled, the bundled version could not be read, or an
        /// exception occurred. firstBootSequence only controls whether an optional newer bundled
        /// firmware is offered.
        /// </summary>
        public static bool VersionController_PerformVersionCheckAndAction(bool firstBootSequence)
        {
            // Return true to indicate we can move on
            // Return false to indicate we need to do something in the main loop
            bool moveOnFlag = true;
            // Return true to indicate firmware update is required
            bool updateFirmware = false;
            // Holds the latest helper's error text; empty means success. The same text is also
            // passed to some prompts as extra detail.
            string errorStr = "";
            bool backToWelcomeScreen = false;
            bool updateAvailable = false;

            // A required update. At the end it forces updateFirmware and adds the IMPORTANT
            // confirmation before MainWindow.UpdateFirmware runs.
            bool forceUpdate = false;
            RepoConfig.VersionNumbers versionNumbers_ExistingBRINOBEX = new RepoConfig.VersionNumbers();
            RepoConfig.VersionNumbers versionNumbers_CurrentUI = new RepoConfig.VersionNumbers();


            try
            {
                // When the device query fails, the error text decides between three outcomes. The
                // bundled versions are read first only so they can appear in the messages, and
                // errors from that read are ignored.
                if ((errorStr = VersionController_GetVersionNumbersFromExistingBRINOBEX(ref versionNumbers_ExistingBRINOBEX)) != string.Empty)
                {
                    // Get the version number from the UI reference
                    VersionController_GetVersionNumbersFromCurrentUI(ref versionNumbers_CurrentUI);

                    string temppromptMsg = "";

                    if (errorStr.Contains("Cannot find the compatible UIVersion"))
                    { // This is for V1.8.0 and new version, the version information was read back by string. Therefore the fs wouldn't be the thing need to be updated
                        temppromptMsg += "This version of BRINOBEX Control Software (V" + versionNumbers_CurrentUI.UIVersion.Major + "." + versionNumbers_CurrentUI.UIVersion.Minor + "." + versionNumbers_CurrentUI.UIVersion.Build + ") is not \ncompatible with the BRINOBEX firmware detected.\n\n";
                        temppromptMsg += "Please download the latest version of PelteNia\n from the Harbourline Audio website.";
                        // Incompatible firmware returns false at once and offers no update.
                        MainWindowHelper.Helper_Popup_ShowAlertMessage(temppromptMsg, "Attention", PromptAlertWindowButtonEnum.Continue, errorStr);
                        moveOnFlag = false;
                        return moveOnFlag;
                    }
                    // Keep the old disk system check since V0.31.0 is still reading back via try fs file method
                    else if (errorStr.Contains("Failed to access"))
                    {
                        temppromptMsg += "The BRINOBEX file system needs to be updated!\n";
                        temppromptMsg += "Press UPDATE to reprogram the BRINOBEX to be compatible with this software.\n\n";
                        temppromptMsg += "Compatible Software Version: \tV" + versionNumbers_CurrentUI.UIVersion.Major + "." + versionNumbers_CurrentUI.UIVersion.Minor + "." + versionNumbers_CurrentUI.UIVersion.Build + "\n";
                        temppromptMsg += "Detected Software Version: \tV" + versionNumbers_ExistingBRINOBEX.UIVersion.Major + "." + versionNumbers_ExistingBRINOBEX.UIVersion.Minor + "." + versionNumbers_ExistingBRINOBEX.UIVersion.Build;
                    }
                    else // General promot, the reason is because in previous application versions, it doesn't return the firmware version back to the UI that it has an upgrade from what version to others
                    {
                        // Fallback for any other device error, such as a parse or communication
                        // failure. The "ERROR: " prefix is removed before the text is shown.
                        temppromptMsg += "Your existing BRINOBEX firmware must be updated to ensure operation of the system.\nClick Continue to proceed or Cancel to go back.\n\nNote: " + errorStr.Replace("ERROR: ", "");
                    }
                    // Choosing Update marks the update as required, so the user is asked a second
                    // time in the IMPORTANT prompt at the end.
                    if (MainWindowHelper.Helper_Popup_ShowPromptMessage(temppromptMsg, "Attention", PromptPopupWindowButtonEnum.UpdateCancel, errorStr))
                    {
                        updateFirmware = true;
                        forceUpdate = true;
                    }
                    else
                    {
                        updateFirmware = false;
                        // Cancelling makes the method return false, and no update runs.
                        moveOnFlag = false;
                    }

                }
                else
                {
                    // Can't not get the version from the UI
                    if ((errorStr = VersionController_GetVersionNumbersFromCurrentUI(ref versionNumbers_CurrentUI)) != string.Empty)
                    {
                        // Without a readable bundled firmware version no comparison is possible,
                        // so the user is told to reinstall and false is returned.
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Please download and reinstall the PelteNia again. Current version is V" + Assembly.GetExecutingAssembly().GetName().Version.Major + "." + Assembly.GetExecutingAssembly().GetName().Version.Minor + "." + Assembly.GetExecutingAssembly().GetName().Version.Build + "\n\nNote: " + errorStr.Replace("ERROR: ", ""), "Attention", PromptAlertWindowButtonEnum.Continue);
                        backToWelcomeScreen = false;
                        return backToWelcomeScreen;
                    }
                    else
                    {
                        // Narrows the compatibility table in two steps. First it keeps entries
                        // whose UI major matches the running application, then those whose
                        // firmware major matches the device. Example: if the table pairs UI major
                        // 2 only with firmware major 2, a UI 2.x application with a device on
                        // firmware 3.x ends with an empty second list, and an update is forced.
                        List<RepoConfig.VersionNumbers> versionNumbers_ExistingBRINOBEX_ = new List<RepoConfig.VersionNumbers>();
                        // Loop through the supported version list to find out the match UIVersion number within the supported Firmware list
                        foreach (RepoConfig.VersionNumbers versionNumber in versionNumbers_MasterList)
                        {

                            if (versionNumbers_CurrentUI.UIVersion.Major == versionNumber.UIVersion.Major)
                            {
                                versionNumbers_ExistingBRINOBEX_.Add(versionNumber);
                            }
                        }
                        // No table entry has this application's UI major, so an update is required
                        // whatever firmware the device runs.
                        if (versionNumbers_ExistingBRINOBEX_.Count == 0)
                        {
                            forceUpdate = true;
                            updateFirmware = true;
                            moveOnFlag = true;
                        }
                        else
                        {


                            List<RepoConfig.VersionNumbers> versionNumbers_ExistingBRINOBEX_FirmwareControl = new List<RepoConfig.VersionNumbers>();
                            List<RepoConfig.VersionNumbers> versionNumbers_BestMatchOn_FirmwareVersion = new List<RepoConfig.VersionNumbers>();
                            foreach (RepoConfig.VersionNumbers versionNumber in versionNumbers_ExistingBRINOBEX_)
                            {

                                if (versionNumbers_ExistingBRINOBEX.FirmwareVersion.Major == versionNumber.FirmwareVersion.Major)
                                {
                                    versionNumbers_ExistingBRINOBEX_FirmwareControl.Add(versionNumber);
                                }
                            }
                            // The device's firmware major is not listed for this UI major, so an
                            // update is required.
                            if (versionNumbers_ExistingBRINOBEX_FirmwareControl.Count == 0)
                            {
                                forceUpdate = true;
                                updateFirmware = true;
                                moveOnFlag = true;
                            }
                            else
                            {
                                // There is an update compared to the current firmware
                                if (versionNumbers_ExistingBRINOBEX.FirmwareVersion.Major > versionNumbers_CurrentUI.FirmwareVersion.Major)
                                {
                                    // The device's major version is newer than the bundled
                                    // image's. No update is offered, so this check never
                                    // downgrades a device that is ahead of the application.
                                    updateAvailable = false;
                                }
                                else if (versionNumbers_ExistingBRINOBEX.FirmwareVersion.Major < versionNumbers_CurrentUI.FirmwareVersion.Major)
                                {
                                    // The device's major version is older, for example 1.x against
                                    // a bundled 2.x. The update is offered whatever the minor and
                                    // build numbers are.
                                    updateAvailable = true;
                                }
                                else  //Equal
                                {

                                    // With equal majors the minor number decides. For example,
                                    // device 1.2.5 against bundled 1.3.0 offers the update because
                                    // 2 < 3.
                                    if (versionNumbers_ExistingBRINOBEX.FirmwareVersion.Minor > versionNumbers_CurrentUI.FirmwareVersion.Minor)
                                    {
                                        updateAvailable = false;
                                    }
                                    else if (versionNumbers_ExistingBRINOBEX.FirmwareVersion.Minor < versionNumbers_CurrentUI.FirmwareVersion.Minor)
                                    {
                                        updateAvailable = true;
                                    }
                                    else //Equal
                                    {
                                        // Build decides only when major and minor match. Identical
                                        // versions, such as 1.3.0 against 1.3.0, offer no update.
                                        if (versionNumbers_ExistingBRINOBEX.FirmwareVersion.Build > versionNumbers_CurrentUI.FirmwareVersion.Build)
                                        {
                                            updateAvailable = false;
                                        }
                                        else if (versionNumbers_ExistingBRINOBEX.FirmwareVersion.Build < versionNumbers_CurrentUI.FirmwareVersion.Build)
                                        {
                                            updateAvailable = true;
                                        }
                                        else //Equal
                                        {
                                            updateAvailable = false;
                                        }
                                    }

                                }
                                if (updateAvailable == true)
                                {
                                    // Every -1 field is replaced with 0 before the versions go
                                    // into the prompt. Only this optional-update path does that
                                    // replacement.
                                    Helper_NormaliseVersionsReplaceMinusOneWithZero(ref versionNumbers_ExistingBRINOBEX, ref versionNumbers_CurrentUI);


                                    string temppromptMsg2 = "There is an update available!" + "\nDo you want to update your BRINOBEX firmware?" + "\n";
                                    temppromptMsg2 += "\nBRINOBEX Firmware Version\n";
                                    temppromptMsg2 += "Currently V" + versionNumbers_ExistingBRINOBEX.FirmwareVersion.Major + "." + versionNumbers_ExistingBRINOBEX.FirmwareVersion.Minor + "." + versionNumbers_ExistingBRINOBEX.FirmwareVersion.Build + "  =>  " +
                                        "Update to V" + versionNumbers_CurrentUI.FirmwareVersion.Major + "." + versionNumbers_CurrentUI.FirmwareVersion.Minor + "." + versionNumbers_CurrentUI.FirmwareVersion.Build;
                                    // The optional update is offered only during the first boot
                                    // sequence. Later checks skip the prompt and let the caller
                                    // continue.
                                    if (firstBootSequence == true)
                                    {
                                        if (MainWindowHelper.Helper_Popup_ShowPromptMessage(@"" + temppromptMsg2, "Update Available!", PromptPopupWindowButtonEnum.YesNo))
                                        {
                                            updateFirmware = true;
                                        }
                                        else
                                        {
                                            // Declining keeps moveOnFlag true and updateFirmware
                                            // false, so the caller continues on the current
                                            // firmware.
                                            moveOnFlag = true;
                                        }
                                    }
                                    else
                                    {
                                        moveOnFlag = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception makes the method return false after this alert. No update is
                // attempted.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue when performing version check.\nPlease try again or re-download the application package from Harbourline Audio website.\nError is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
                moveOnFlag = false;
            }

            // From here the outcome is: false returns at once; true with updateFirmware set
            // returns whatever UpdateFirmware returns; true without it returns true.
            if (moveOnFlag == false)
            {
                // We don't need to do anything further
                return moveOnFlag;
            }
            else // Move on - therefore we need to act something depends on the action value
            {
                if (forceUpdate)
                {
                    updateFirmware = true;
                }

                // Updateloop
                if (updateFirmware == true)
                {
                    if (forceUpdate)
                    {
                        // These versions are shown as read, without the -1 to 0 replacement that
                        // the optional path applies.
                        string temppromptMsg2 = "\n\nBRINOBEX Firmware Version\n";
                        temppromptMsg2 += "Currently V" + versionNumbers_ExistingBRINOBEX.FirmwareVersion.Major + "." + versionNumbers_ExistingBRINOBEX.FirmwareVersion.Minor + "." + versionNumbers_ExistingBRINOBEX.FirmwareVersion.Build + "  =>  " +
                            "Update to V" + versionNumbers_CurrentUI.FirmwareVersion.Major + "." + versionNumbers_CurrentUI.FirmwareVersion.Minor + "." + versionNumbers_CurrentUI.FirmwareVersion.Build;
                        if (MainWindowHelper.Helper_Popup_ShowPromptMessage("This version of configuration software is not compatible the BRINOBEX Firmware.\nTo continue, firmware update is required.\nAlternatively, please install the previous version of PelteNia from Harbourline Audio Website." + temppromptMsg2 + "\n\nWould you like to proceed with the firmware update?", "IMPORTANT", PromptPopupWindowButtonEnum.YesNo))
                        {
                            // Whatever UpdateFirmware returns becomes the method's return value.
                            moveOnFlag = ((MainWindow)Application.Current.MainWindow).UpdateFirmware();
                        }
                        else
                        {
                            // Declining the required update stops the caller.
                            moveOnFlag = false;
                        }
                    }
                    else
                    {
                        // Reached when the user accepted the optional update during the first boot
                        // sequence. No second confirmation is shown.
                        moveOnFlag = ((MainWindow)Application.Current.MainWindow).UpdateFirmware();
                    }
                }

            }

            return moveOnFlag;

        }


        /// <summary>
        /// Shows an SD card removal alert only when the device's A: drive answers and its firmware
        /// reads exactly 0.31.0 or 1.0.0. The version query's error is ignored, so after a failed
        /// query the alert appears only if the partly filled fields happen to equal one of those
        /// two versions. Always returns true.
        /// </summary>
        public static Boolean Helper_PromptTheUserToRemoveSDCardIfExistPriorToUpdateFirmware()
        {
            string temp = string.Empty;

            // An empty reply to "fs cd A:" is taken to mean there is no accessible A: drive, and
            // the whole check is skipped.
            if ((((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs cd A:") == String.Empty) == false)
            {
                RepoConfig.VersionNumbers versionNumbers_ExistingBRINOBEX = new RepoConfig.VersionNumbers();
                VersionController_GetVersionNumbersFromExistingBRINOBEX(ref versionNumbers_ExistingBRINOBEX);
                if (
                    (versionNumbers_ExistingBRINOBEX.FirmwareVersion.Major == 0 && versionNumbers_ExistingBRINOBEX.FirmwareVersion.Minor == 31 && versionNumbers_ExistingBRINOBEX.FirmwareVersion.Build == 0) ||
                    (versionNumbers_ExistingBRINOBEX.FirmwareVersion.Major == 1 && versionNumbers_ExistingBRINOBEX.FirmwareVersion.Minor == 0 && versionNumbers_ExistingBRINOBEX.FirmwareVersion.Build == 0)
                    )
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Please remove the SD card from the rear panel before updating the firmware, or it may cause the update to fail.\n" + "Please re-insert the SD card after the entire update process has been completed.\n\nClick Continue after SD card has been removed.", "IMPORTANT", PromptAlertWindowButtonEnum.Continue);
                }
            }

            return true; // Return this - regardless if we timeout or not
        }



        /// <summary>
        /// Replaces -1 with 0 in Major, Minor and Build of FirmwareVersion and of the WP4R_WPVOL,
        /// WP10, WPBT and PagingStation versions, in both the device set and the UI set. Every
        /// other value, including other negative numbers, is left as it is. UIVersion is not
        /// touched.
        /// </summary>
        private static void Helper_NormaliseVersionsReplaceMinusOneWithZero(ref RepoConfig.VersionNumbers versionNumbers_ExistingBRINOBEX, ref RepoConfig.VersionNumbers versionNumbers_CurrentUI)
        {
            if (versionNumbers_ExistingBRINOBEX.FirmwareVersion.Major == -1)
            {
                versionNumbers_ExistingBRINOBEX.FirmwareVersion.Major = 0;
            }
            if (versionNumbers_ExistingBRINOBEX.FirmwareVersion.Minor == -1)
            {
                versionNumbers_ExistingBRINOBEX.FirmwareVersion.Minor = 0;
            }
            if (versionNumbers_ExistingBRINOBEX.FirmwareVersion.Build == -1)
            {
                versionNumbers_ExistingBRINOBEX.FirmwareVersion.Build = 0;
            }
            if (versionNumbers_CurrentUI.FirmwareVersion.Major == -1)
            {
                versionNumbers_CurrentUI.FirmwareVersion.Major = 0;
            }
            if (versionNumbers_CurrentUI.FirmwareVersion.Minor == -1)
            {
                versionNumbers_CurrentUI.FirmwareVersion.Minor = 0;
            }
            if (versionNumbers_CurrentUI.FirmwareVersion.Build == -1)
            {
                versionNumbers_CurrentUI.FirmwareVersion.Build = 0;
            }

            // *** Now AccessoriesVersion
            if (versionNumbers_ExistingBRINOBEX.WP4R_WPVOL.Major == -1)
            {
                versionNumbers_ExistingBRINOBEX.WP4R_WPVOL.Major = 0;
            }
            if (versionNumbers_ExistingBRINOBEX.WP4R_WPVOL.Minor == -1)
            {
                versionNumbers_ExistingBRINOBEX.WP4R_WPVOL.Minor = 0;
            }
            if (versionNumbers_ExistingBRINOBEX.WP4R_WPVOL.Build == -1)
            {
                versionNumbers_ExistingBRINOBEX.WP4R_WPVOL.Build = 0;
            }
            if (versionNumbers_CurrentUI.WP4R_WPVOL.Major == -1)
            {
                versionNumbers_CurrentUI.WP4R_WPVOL.Major = 0;
            }
            if (versionNumbers_CurrentUI.WP4R_WPVOL.Minor == -1)
            {
                versionNumbers_CurrentUI.WP4R_WPVOL.Minor = 0;
            }
            if (versionNumbers_CurrentUI.WP4R_WPVOL.Build == -1)
            {
                versionNumbers_CurrentUI.WP4R_WPVOL.Build = 0;
            }


            if (versionNumbers_ExistingBRINOBEX.WP10.Major == -1)
            {
                versionNumbers_ExistingBRINOBEX.WP10.Major = 0;
            }
            if (versionNumbers_ExistingBRINOBEX.WP10.Minor == -1)
            {
                versionNumbers_ExistingBRINOBEX.WP10.Minor = 0;
            }
            if (versionNumbers_ExistingBRINOBEX.WP10.Build == -1)
            {
                versionNumbers_ExistingBRINOBEX.WP10.Build = 0;
            }
            if (versionNumbers_CurrentUI.WP10.Major == -1)
            {
                versionNumbers_CurrentUI.WP10.Major = 0;
            }
            if (versionNumbers_CurrentUI.WP10.Minor == -1)
            {
                versionNumbers_CurrentUI.WP10.Minor = 0;
            }
            if (versionNumbers_CurrentUI.WP10.Build == -1)
            {
                versionNumbers_CurrentUI.WP10.Build = 0;
            }


            if (versionNumbers_ExistingBRINOBEX.WPBT.Major == -1)
            {
                versionNumbers_ExistingBRINOBEX.WPBT.Major = 0;
            }
            if (versionNumbers_ExistingBRINOBEX.WPBT.Minor == -1)
            {
                versionNumbers_ExistingBRINOBEX.WPBT.Minor = 0;
            }
            if (versionNumbers_ExistingBRINOBEX.WPBT.Build == -1)
            {
                versionNumbers_ExistingBRINOBEX.WPBT.Build = 0;
            }
            if (versionNumbers_CurrentUI.WPBT.Major == -1)
            {
                versionNumbers_CurrentUI.WPBT.Major = 0;
            }
            if (versionNumbers_CurrentUI.WPBT.Minor == -1)
            {
                versionNumbers_CurrentUI.WPBT.Minor = 0;
            }
            if (versionNumbers_CurrentUI.WPBT.Build == -1)
            {
                versionNumbers_CurrentUI.WPBT.Build = 0;
            }


            if (versionNumbers_ExistingBRINOBEX.PagingStation.Major == -1)
            {
                versionNumbers_ExistingBRINOBEX.PagingStation.Major = 0;
            }
            if (versionNumbers_ExistingBRINOBEX.PagingStation.Minor == -1)
            {
                versionNumbers_ExistingBRINOBEX.PagingStation.Minor = 0;
            }
            if (versionNumbers_ExistingBRINOBEX.PagingStation.Build == -1)
            {
                versionNumbers_ExistingBRINOBEX.PagingStation.Build = 0;
            }
            if (versionNumbers_CurrentUI.PagingStation.Major == -1)
            {
                versionNumbers_CurrentUI.PagingStation.Major = 0;
            }
            if (versionNumbers_CurrentUI.PagingStation.Minor == -1)
            {
                versionNumbers_CurrentUI.PagingStation.Minor = 0;
            }
            if (versionNumbers_CurrentUI.PagingStation.Build == -1)
            {
                versionNumbers_CurrentUI.PagingStation.Build = 0;
            }


            if (versionNumbers_ExistingBRINOBEX.PagingStation.Major == -1)
            {
                versionNumbers_ExistingBRINOBEX.PagingStation.Major = 0;
            }
            if (versionNumbers_ExistingBRINOBEX.PagingStation.Minor == -1)
            {
                versionNumbers_ExistingBRINOBEX.PagingStation.Minor = 0;
            }
            if (versionNumbers_ExistingBRINOBEX.PagingStation.Build == -1)
            {
                versionNumbers_ExistingBRINOBEX.PagingStation.Build = 0;
            }
            if (versionNumbers_CurrentUI.PagingStation.Major == -1)
            {
                versionNumbers_CurrentUI.PagingStation.Major = 0;
            }
            if (versionNumbers_CurrentUI.PagingStation.Minor == -1)
            {
                versionNumbers_CurrentUI.PagingStation.Minor = 0;
            }
            if (versionNumbers_CurrentUI.PagingStation.Build == -1)
            {
                versionNumbers_CurrentUI.PagingStation.Build = 0;
            }
        }

        /// <summary>
        /// Replaces one accessory's firmware in the device's D:/fw folder. It lists the folder,
        /// deletes the file found for that model, and sends every bundled .bin whose name contains
        /// the model name over XMODEM. Then it asks the device to run CheckFwVersions. Returns an
        /// "ERROR: ..." text when a folder command gets no reply or no bundled file matches, and
        /// empty otherwise. Delete and transfer failures are not returned.
        /// </summary>
        private static String Helper_UpdateAccessoryFirmware(AccessoryFirmwareModel accessoryModelName)
        {
            string response = "";
            // Each folder command must get a non-empty reply. The first empty reply ends the
            // method before anything is deleted.
            if ((response = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs D:")) == String.Empty)
            {
                return "ERROR: Failed to access D: to get version number";
            }

            if ((response = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs cd D:/fw")) == String.Empty)
            {
                return "ERROR: Failed to access firmware folder";
            }

            if ((response = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs dir")) == String.Empty)
            {
                return "ERROR: Failed to access firmware folder contents";
            }

            string firmwareVersionOnTheDriver = "";
            string[] lines = Regex.Split(response, "\r\n");
            if (lines.Length > 0)
            {

                foreach (string line in lines)
                { // Get the firmware version number for that particular firmware
                    // The last listing line that contains ".bin" and the upper-cased model name
                    // wins. "<DIR>" is removed and the rest is trimmed to form the name for the
                    // delete command. If no line matches, the delete command is sent with an empty
                    // name.
                    if (line.ToLower().Contains(".bin") && line.ToUpper().Contains(accessoryModelName.ToString().ToUpper()))
                    {
                        firmwareVersionOnTheDriver = line.ToUpper().Replace("<DIR>", "").Trim();
                    }
                }
            }
            else
            {
                return "ERROR: Firmware folder is empty";
            }

            // Delete the existing firmware

            if ((response = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs del_f " + firmwareVersionOnTheDriver)) == String.Empty)
            {
                // A failed delete is only logged to the console; the upload still goes ahead.
                Console.WriteLine("ERROR: Failed to delete " + accessoryModelName.ToString().ToUpper() + " firmware. File maybe not exist.");
            }

            // Get all filename that contains "<accessoryModelName.ToString().ToUpper()> e.g. "WP4R" from the Software installation folder

            List<string> firmwareFilePaths = new List<String>(Directory.GetFiles(Helper_ApplicationPathHandler.GET_Path_InstallationFirmwareFolderName(), "*.bin"));
            // Loops over a copy made with ToList, because paths are removed from firmwareFilePaths
            // during the loop. Removing items from a List while enumerating that same list throws
            // InvalidOperationException.
            foreach (var path in firmwareFilePaths.ToList())
            {
                // Case-insensitive match on the file name alone, so folder names in the path
                // cannot make a file qualify.
                if (!Path.GetFileName(path).ToUpper().Contains(accessoryModelName.ToString().ToUpper()))
                {
                    firmwareFilePaths.Remove(path);
                }
            }

            if (firmwareFilePaths.Count == 0)
            {
                return "ERROR: Wallpanels firmware does not exist. Please re-install the software again.";
            }
            else
            {
                string[] firmwareFilePath_Arr = firmwareFilePaths.ToArray();
                ((MainWindow)Application.Current.MainWindow).ProgressStart("Updating " + accessoryModelName.ToString().ToUpper() + " firmware image");
                for (int i = 0; i < firmwareFilePath_Arr.Length; i++)
                {
                    string filenameOnly = Path.GetFileName(firmwareFilePath_Arr[i]);
                    string filepathFullname = firmwareFilePath_Arr[i];
                    // Each file is sent to the accessory firmware folder on the device under its
                    // own name. The call's result is not checked, and a 100 ms pause follows each
                    // transfer.
                    Helper_ConfigurationController.Helper_FileSystem_XMODEM_SendSingleFile(Helper_FirmwarePathHandler.GET_Path_AccessoryFirmwareFolderPath() + filenameOnly, filepathFullname, false, false, true);

                    Thread.Sleep(100);
                }
                // The version check runs once, after all transfers. Its failure only raises an
                // alert; the method still returns empty.
                if ((response = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("do CheckFwVersions")) == String.Empty)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in command do CheckFwVersions", "Attention", PromptAlertWindowButtonEnum.Continue);
                }
                ((MainWindow)Application.Current.MainWindow).ProgressStop();
            }
            return string.Empty;
        }

        /// <summary>
        /// Sends one file to D:\fw on the device using XMODEM-1K. It sends the name and size,
        /// starts the device's upload mode and waits for the ready text. Then it streams 1024-byte
        /// chunks while updating the progress bar, and waits up to 3 seconds for "Transfer
        /// completed". An empty filePath returns false with no message; other failures show an
        /// alert and return false. progressCount and progressTotal place this file within a
        /// progress bar that covers several files.
        /// </summary>
        private static bool Helper_XmodemSender(String filePath, String fileName, int progressCount, int progressTotal)
        {
            float finalCount = 0;
            bool operationStatus = false;
            int readTimeoutAttempts;
            XMODEM_FullDotNET x;
            string readResponse = "";
            Stopwatch stpWatch = new Stopwatch();

            if (filePath != "")
            {
                try
                {
                    if (File.Exists(filePath))
                    {
                        FileInfo fileInfo = new FileInfo(filePath);

                        Console.WriteLine("Xmodem FileSize is: " + fileInfo.Length.ToString());

                        // Name and size are set on the device before the upload command. An empty
                        // reply to either one aborts with an alert.
                        if ((readResponse = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("xmodem set filename D:\\fw\\" + fileName)) == String.Empty)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("There was an issue when initiating transmission to device. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                            return false;
                        }

                        if ((readResponse = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("xmodem set filesize " + fileInfo.Length.ToString())) == String.Empty)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("There was an issue when initiating transmission to device. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                            return false;
                        }

                        Byte[] fileBuffer = File.ReadAllBytes(filePath);

                        // Files of 512000 bytes or more are refused as invalid before any transfer
                        // starts.
                        if (fileBuffer.Length < 512000)
                        {
                            x = new XMODEM_FullDotNET(((MainWindow)Application.Current.MainWindow).MainWindow_GetComPort(), XMODEM_FullDotNET.Variants.XModem1K, 26, 4);       // Set up XMODEM CRC mode with 26s between NAKs, 4 tries

                            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_NoReadReply("xmodem u f" + "\n");    // Ask for a file upload by XMODEM. Note: no CR
                            // Up to five reads, 200 ms apart (about one second), looking for the
                            // ready text. Replies are appended, so a line split across reads still
                            // matches.
                            readTimeoutAttempts = 5;
                            while (readTimeoutAttempts-- > 0)
                            {
                                Thread.Sleep(200);

                                readResponse += ((MainWindow)Application.Current.MainWindow).MainWindow_ReadComms_ReadLine();
                                if (readResponse.Contains("Start XMODEM file send now"))
                                {
                                    break;
                                }
                            }
                            // A non-empty reply without the ready text and an empty reply both
                            // lead to the same start-failure alert.
                            if (readResponse.Length > 0)
                            {
                                if (readResponse.Contains("Start XMODEM file send now"))
                                {
                                    // Trigger first progress bar section
                                    x.Send(null);               // Begin XMODEM send. Note no output filename is used

                                    // Now ready to receive, so where is the data?
                                    IEnumerable<byte[]> chunks = Slice.Slices(fileBuffer, 1024);
                                    foreach (byte[] chunk in chunks)
                                    {
                                        x.AddToOutboundPacket(chunk);
                                        // Trigger second progress bar section
                                        float finalCountStart = (float)progressCount / (float)progressTotal * (float)100;
                                        // Progress adds this file's share to the files already
                                        // done. With progressCount 1 and progressTotal 4 the start
                                        // value is 25. As this file's bytes go out, the added
                                        // share grows toward 100 / 4 = 25, so the bar ends near
                                        // 50.
                                        finalCount = (x.TotalUserDataBytesSent * 100 / fileBuffer.Length / progressTotal) + finalCountStart;
                                        ((MainWindow)Application.Current.MainWindow).ProgressUpdate((int)finalCount);
                                    }

                                    x.EndFile();
                                    // Up to three read exceptions are tolerated. The fourth sets
                                    // readResponse to "ERROR" and ends the wait.
                                    int sendCommandRetry = 0;
                                    readResponse = "";

                                    bool readFlag = true;
                                    // Try to read the return 'transfer completed'
                                    stpWatch.Restart();
                                    while (readFlag == true)
                                    {
                                        try
                                        {
                                            Thread.Sleep(10);

                                            readResponse += ((MainWindow)Application.Current.MainWindow).MainWindow_ReadComms_ReadLine();
                                            if (readResponse != "")
                                            {
                                                Console.Write("response = " + readResponse + "\r\n");
                                            }

                                            if (readResponse.Contains("Transfer completed"))
                                            {
                                                readFlag = false;
                                                break;
                                            }
                                            Thread.Sleep(10);
                                        }
                                        catch (Exception ex)
                                        {
                                            Console.WriteLine("exception = " + ex.Message + "\r\n");
                                            // We just want to prevent the crash in general, let the application continue
                                            sendCommandRetry += 1;
                                            if (sendCommandRetry > 3)
                                            {
                                                readResponse = "ERROR";
                                                readFlag = false;
                                                break;
                                            }
                                        }

                                        // Limits the wait for the completion text to three
                                        // seconds, counted from after EndFile.
                                        if (stpWatch.ElapsedMilliseconds > 3000)
                                        {
                                            readFlag = false;
                                            break;
                                        }                                      
                                    }
                                    stpWatch.Stop();
                                    operationStatus = true;
                                    // Success depends on the sent byte count matching the file
                                    // length and on readResponse not containing "ERROR". Reaching
                                    // the 3-second limit without "Transfer completed" does not by
                                    // itself fail the transfer.
                                    if ((x.TotalUserDataBytesSent != fileBuffer.Length) || (readResponse.Contains("ERROR")))
                                    {
                                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to complete xmodem transfer of default image " + fileName, "Error", PromptAlertWindowButtonEnum.OK);
                                        operationStatus = false;
                                    }
                                }
                                else
                                {
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to start xmodem of default images " + fileName, "Error", PromptAlertWindowButtonEnum.OK);
                                    operationStatus = false;
                                }
                            }
                            else
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to start xmodem of default images " + fileName, "Error", PromptAlertWindowButtonEnum.OK);
                                operationStatus = false;
                            }
                        }
                        else
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Invalid file " + fileName, "Error", PromptAlertWindowButtonEnum.OK);
                            operationStatus = false;
                            // Cannot support such a large file i.e. larger than 512kB/15s xmodem
                        }
                    }
                    else
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not open file " + fileName, "Error", PromptAlertWindowButtonEnum.OK);
                        operationStatus = false;
                    }
                }
                catch (Exception ex)
                {
                    // Covers file-read, serial and XMODEM exceptions anywhere in the transfer; the
                    // method then returns false.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Uncaught exception durin xmodem transfer of " + fileName + "\n" + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    operationStatus = false;
                }
            }
            return operationStatus;
        }

        /// <summary>
        /// Blocks for about the given number of seconds while keeping the UI responsive. It takes
        /// one progress step per second, and an inner loop lets the UI update and sleeps 100 ms
        /// until a full second has passed. Always returns true. Zero or negative seconds skip the
        /// wait but still start and stop the progress bar.
        /// </summary>
        private static bool Helper_WaitForXSeconds(int seconds)
        {
            bool oneSecondElapsed = false;
            DateTime TimeNow = DateTime.Now;
            DateTime LastTimeChecked = DateTime.Now;
            ((MainWindow)Application.Current.MainWindow).ProgressStart("Please wait..");
            for (double i = 0; i < seconds; i++)
            {
                // The progress value marks the second being waited on. For seconds = 4 the bar
                // reads 25, 50, 75 and 100 at the start of each second.
                int currentProgress = (int)(((double)((double)(i + 1) / (double)seconds)) * 100);
                ((MainWindow)Application.Current.MainWindow).ProgressUpdate(currentProgress);
                TimeNow = DateTime.Now;
                oneSecondElapsed = false;
                while (oneSecondElapsed == false)
                {
                    // Compares the Seconds part of the elapsed time; with 100 ms polling, each
                    // step ends once about one full second has passed.
                    if ((DateTime.Now - TimeNow).Seconds >= 1)
                    {
                        TimeNow = DateTime.Now;
                        oneSecondElapsed = true;
                        //last one second
                        Console.WriteLine("Wait one second elapsed..");
                    }
                    MainWindowHelper.Helper_UI_AllowUIToUpdate();
                    Thread.Sleep(100);
                }
            }
            ((MainWindow)Application.Current.MainWindow).ProgressStop();
            return true;
        }


    }
}
