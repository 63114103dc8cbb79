/*
 * Wallpanel management over the sixteen slots of ActiveRepo.Zones_Wallpanels (zones A-D, wallpanels 1-4;
 * slot index 0 = A1 ... 15 = D4, bus = zone, slot = wallpanel number). It reads the device's paired slaves,
 * warns about configured slots the device has not paired, writes each slot's bus/slot and index into the
 * panel's slave.cfg and version.json, sends the slave folders to the device and has the slaves updated,
 * showing each slot's progress in the WallpanelUpdateStatusWindow, and hands the paired wallpanels no slot
 * holds to the main window's slot controls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PelteNia.DialogBoxes;
using PelteNia.Helpers;
using PelteNia.Usercontrols;
using static PelteNia.Repository.RepoConfig;

namespace PelteNia.Repository
{
    public static class RepoManagement
    {
        private const string WALLPANEL_ZONES = "ABCD";

        // Short serial numbers (slave folder names) the device reported as paired on the last GetDeviceSlaveStatus.
        private static List<string> pairedSlaveFolderNames = new List<string>();

        private static ZoneX_WallpanelY[] Helper_GetSlots(Zones_Wallpanels z)
        {
            return new ZoneX_WallpanelY[]
            {
                z.zoneA_wallpanel1, z.zoneA_wallpanel2, z.zoneA_wallpanel3, z.zoneA_wallpanel4,
                z.zoneB_wallpanel1, z.zoneB_wallpanel2, z.zoneB_wallpanel3, z.zoneB_wallpanel4,
                z.zoneC_wallpanel1, z.zoneC_wallpanel2, z.zoneC_wallpanel3, z.zoneC_wallpanel4,
                z.zoneD_wallpanel1, z.zoneD_wallpanel2, z.zoneD_wallpanel3, z.zoneD_wallpanel4
            };
        }

        private static string Helper_GetWallpanelIndex(int slotIndex)
        {
            return WALLPANEL_ZONES[slotIndex / 4].ToString() + (slotIndex % 4 + 1).ToString();
        }

        private const string WALLPANEL_NOT_HELD_ERROR = "ERROR: The wallpanel is not held by a slot.";

        // The wallpanel index ("A1" ... "D4") of the main window's slot holding the wallpanel, null when no slot holds it.
        private static string Helper_GetWallpanelIndexOfHeldWallpanel(ZoneX_WallpanelY zoneX_WallpanelY)
        {
            int slotIndex = Array.IndexOf(Helper_GetSlots(((MainWindow)Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels), zoneX_WallpanelY);
            return slotIndex < 0 ? null : Helper_GetWallpanelIndex(slotIndex);
        }

        /// <summary>
        /// Fills ActiveRepo.Device_Rs485 with the slaves the device has paired ("print slaves") and whether each
        /// is online ("slave isonline"). A slave held by a slot carries that slot's serial, as GetRemotesStatus compares.
        /// </summary>
        public static void GetDeviceSlaveStatus()
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;
            ZoneX_WallpanelY[] slots = Helper_GetSlots(mainWindow.ActiveRepo.Zones_Wallpanels);
            Device_Rs485 device_Rs485 = new Device_Rs485();

            string reply = mainWindow.MainWindow_SendCommand_Console_NoErrorReporting("print slaves").Trim().Replace("\r\nSUCCESS", "");
            pairedSlaveFolderNames = reply.Split(',').Select(s => s.Trim()).Where(s => s.Length == 8).ToList();

            foreach (string slaveFolderName in pairedSlaveFolderNames)
            {
                Device_Rs485_SlaveX slaveX = new Device_Rs485_SlaveX { serial = slaveFolderName };
                slaveX.isOnline = mainWindow.MainWindow_SendCommand_Console_NoErrorReporting("slave isonline " + slaveFolderName).Contains("ONLINE");
                int slotIndex = Array.FindIndex(slots, s => s.configurations.slaveFolderName == slaveFolderName);
                if (slotIndex >= 0)
                {
                    slaveX.serial = slots[slotIndex].properties.serial;
                    slaveX.bus = slotIndex / 4;
                    slaveX.slot = slotIndex % 4 + 1;
                }
                device_Rs485.slave.Add(slaveX);
            }
            device_Rs485.slaves.count = device_Rs485.slave.Count;
            mainWindow.ActiveRepo.Device_Rs485 = device_Rs485;
        }

        public static bool Helper_CheckIfWallpanelsAreConfiguredButNotPaired()
        {
            return Helper_CheckIfWallpanelsAreConfiguredButNotPairedAndWantToGoAhead();
        }

        /// <summary>
        /// Lists the slots holding a configured wallpanel that the device has not paired and asks whether to go ahead.
        /// </summary>
        /// <returns>true to go ahead (also when every configured wallpanel is paired)</returns>
        public static bool Helper_CheckIfWallpanelsAreConfiguredButNotPairedAndWantToGoAhead()
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;
            ZoneX_WallpanelY[] slots = Helper_GetSlots(mainWindow.ActiveRepo.Zones_Wallpanels);
            List<string> pairedSerials = Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_CleanupRegisteredSerialNumbersAndGetRemotesSerialNumbers();

            string notPaired = string.Empty;
            for (int i = 0; i < slots.Length; i++)
            {
                if (slots[i].configurations.slaveFolderName != string.Empty && !pairedSerials.Contains(slots[i].configurations.slaveFolderName))
                {
                    notPaired += "\nZone " + WALLPANEL_ZONES[i / 4] + " wallpanel " + (i % 4 + 1) + ": " + slots[i].properties.model.Replace("_", "-") + " (" + slots[i].properties.serial + ")";
                }
            }
            if (notPaired == string.Empty)
            {
                return true;
            }

            return MainWindowHelper.Helper_Popup_ShowPromptMessage("The following wallpanels are configured but not paired with the BRINOBEX:\n" + notPaired +
                "\n\nTheir configuration is kept but cannot be sent to them.\nDo you want to go ahead?", "Wallpanels not paired", PromptPopupWindowButtonEnum.YesNo);
        }

        /// <summary>
        /// Writes each slot into its slave folder, sends the slave folders of the paired wallpanels to the device
        /// (all of them, or only the modified ones) and has each online wallpanel updated, showing each slot's
        /// status in the wallpanel update status window.
        /// </summary>
        /// <param name="attemptMappingUnmatchedWallpanel">also show the paired wallpanels no slot holds, by the bus/slot of their slave.cfg on the device</param>
        /// <param name="sendAll">true for all paired wallpanels, false for the modified ones only</param>
        /// <returns>false when the slave folders could not be prepared or sent</returns>
        public static bool Helper_HandleWallpanelsSynchronisationAndSendWallpanelsConfig(bool attemptMappingUnmatchedWallpanel, bool sendAll)
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;
            ZoneX_WallpanelY[] slots = Helper_GetSlots(mainWindow.ActiveRepo.Zones_Wallpanels);

            string errorMessage = Helper_SynchroniseSlotsIntoSlaveFolders(slots);
            if (errorMessage != string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to prepare the wallpanel configurations.\nError was: " + errorMessage.Replace("ERROR: ", ""), "Error", PromptAlertWindowButtonEnum.Continue);
                return false;
            }

            GetDeviceSlaveStatus();
            Zones_Wallpanels zones_Wallpanels_FW = attemptMappingUnmatchedWallpanel ? Helper_GetPairedWallpanelsNoSlotHolds(slots) : new Zones_Wallpanels();
            if (attemptMappingUnmatchedWallpanel)
            {
                Helper_HandPairedWallpanelsNoSlotHoldsToSlotControls(slots, zones_Wallpanels_FW);
            }

            WallpanelUpdateStatusWindow statusWindow = new WallpanelUpdateStatusWindow();
            mainWindow.WallpanelUpdateStatusSubWindow = statusWindow;
            statusWindow.InitialiseWallpanelStatusUpdateControls(ref mainWindow.ActiveRepo.Zones_Wallpanels, ref zones_Wallpanels_FW, attemptMappingUnmatchedWallpanel);
            statusWindow.Show();
            statusWindow.UpdateFormValues();
            statusWindow.DisableCloseButton();

            // Slots the window shows (a serial that is not a placeholder): not paired, not modified, or to update.
            List<int> slotsToUpdate = new List<int>();
            for (int i = 0; i < slots.Length; i++)
            {
                if (slots[i].properties.serial == string.Empty || slots[i].properties.serial.Contains(DEVICEPREFIX_DUMMYSLAVEWP))
                {
                    continue;
                }
                if (!pairedSlaveFolderNames.Contains(slots[i].configurations.slaveFolderName))
                {
                    statusWindow.UpdateStatusAsFailed(i);
                }
                else if (!sendAll && !slots[i].configurations.configIsDirtyFlag)
                {
                    statusWindow.UpdateStatusAsNotRequired(i);
                }
                else
                {
                    slotsToUpdate.Add(i);
                }
            }

            bool sendSuccess = true;
            if (sendAll && slotsToUpdate.Count > 0 && Helper_ConfigurationController.Helper_UploadSlaveConfigurationsToFirmware() != string.Empty)
            {
                slotsToUpdate.ForEach(i => statusWindow.UpdateStatusAsFailed(i));
                slotsToUpdate.Clear();
                sendSuccess = false;
            }

            foreach (int i in slotsToUpdate)
            {
                string slaveFolderName = slots[i].configurations.slaveFolderName;
                statusWindow.UpdateStatusAsProcessing(i);
                MainWindowHelper.Helper_UI_AllowUIToUpdate();

                if (!sendAll && Helper_ConfigurationController.Helper_UploadSlaveXConfigurationsToFirmware(slaveFolderName, false) != string.Empty)
                {
                    statusWindow.UpdateStatusAsFailed(i);
                    sendSuccess = false;
                }
                else if (Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_IsSlaveIsOnline(slaveFolderName).Contains("ERROR"))
                {
                    statusWindow.UpdateStatusAsOffline(i);
                }
                else if (Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_UpdateSlaveXConfiguration(slaveFolderName))
                {
                    statusWindow.UpdateStatusAsCompleted(i);
                }
                else
                {
                    statusWindow.UpdateStatusAsFailed(i);
                }
            }

            // The zipped slaves folder keeps every slot's configuration on the device, placeholders included.
            if (Helper_AccessoryFunctionHelpers.Helper_ExportAndUploadAccessoryConfigurationToZipFile(true) != string.Empty)
            {
                sendSuccess = false;
            }

            statusWindow.EnableCloseButton();
            return sendSuccess;
        }

        /// <summary>
        /// After a device firmware update: writes each slot into its slave folder and sends every slave folder and the zipped slaves folder to the device.
        /// </summary>
        public static void PerformSendAllUIWallpanelsToFirmware()
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;
            string errorMessage = Helper_SynchroniseSlotsIntoSlaveFolders(Helper_GetSlots(mainWindow.ActiveRepo.Zones_Wallpanels));
            if (errorMessage == string.Empty)
            {
                errorMessage = Helper_ConfigurationController.Helper_UploadSlaveConfigurationsToFirmware();
            }
            if (errorMessage == string.Empty)
            {
                errorMessage = Helper_AccessoryFunctionHelpers.Helper_ExportAndUploadAccessoryConfigurationToZipFile(true);
            }
            if (errorMessage != string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to send the wallpanel configurations to the device.\nError was: " + errorMessage.Replace("ERROR: ", ""), "Error", PromptAlertWindowButtonEnum.Continue);
            }
        }

        /// <summary>
        /// Has the device update every wallpanel from the slave folders it holds.
        /// </summary>
        public static void PerformTriggerSlaveUpdateToAllWallpanels()
        {
            Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_UpdateAllAccessoriesConfiguration();
        }

        /// <summary>
        /// Writes the bus (zone) and slot (wallpanel number) of the slot now holding the wallpanel into its slave.cfg.
        /// </summary>
        /// <returns>"" when done, else an error starting with "ERROR"</returns>
        public static string Helper_UpdateSlaveX_SlaveCfg_FileAndFolder(ZoneX_WallpanelY zoneX_WallpanelY)
        {
            string wallpanelIndex = Helper_GetWallpanelIndexOfHeldWallpanel(zoneX_WallpanelY);
            if (wallpanelIndex == null)
            {
                return WALLPANEL_NOT_HELD_ERROR;
            }
            return Helper_RewriteSlaveCfg(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + zoneX_WallpanelY.configurations.slaveFolderName + "\\slave.cfg", wallpanelIndex);
        }

        /// <summary>
        /// Writes the WallpanelIndex of the slot now holding the wallpanel into its version.json; for a placeholder
        /// (not a real panel) also its serial number, made of the placeholder prefix and the slave folder name.
        /// </summary>
        /// <returns>"" when done, else an error starting with "ERROR"</returns>
        public static string Helper_UpdateSlaveX_VersionJson_FileAndFolder(ZoneX_WallpanelY zoneX_WallpanelY, bool realPanel)
        {
            string wallpanelIndex = Helper_GetWallpanelIndexOfHeldWallpanel(zoneX_WallpanelY);
            if (wallpanelIndex == null)
            {
                return WALLPANEL_NOT_HELD_ERROR;
            }
            return Helper_RewriteVersionJson(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath(), zoneX_WallpanelY.configurations.slaveFolderName, wallpanelIndex, realPanel);
        }

        /// <summary>
        /// Sets "bus" (index of the wallpanel index's zone letter in "ABCD") and "slot" (its digit) in a slave.cfg, keeping its other keys.
        /// </summary>
        internal static string Helper_RewriteSlaveCfg(string slaveCfgFilePath, string wallpanelIndex)
        {
            try
            {
                JObject slaveCfg = JObject.Parse(File.ReadAllText(slaveCfgFilePath).Replace("\0", ""));
                slaveCfg["bus"] = WALLPANEL_ZONES.IndexOf(wallpanelIndex[0]);
                slaveCfg["slot"] = wallpanelIndex[1] - '0';
                File.WriteAllText(slaveCfgFilePath, slaveCfg.ToString(Formatting.None));
            }
            catch (Exception ex)
            {
                return "ERROR: Could not update slave.cfg: " + ex.Message;
            }
            return string.Empty;
        }

        /// <summary>
        /// Sets "WallpanelIndex" in &lt;slaveRootPath&gt;&lt;slaveFolderName&gt;\version.json, and "SerialNumber" = "NSNN1234" + slaveFolderName
        /// when it is not a real panel, keeping its other keys.
        /// </summary>
        internal static string Helper_RewriteVersionJson(string slaveRootPath, string slaveFolderName, string wallpanelIndex, bool realPanel)
        {
            string versionFilePath = slaveRootPath + slaveFolderName + "\\version.json";
            try
            {
                JObject versionJson = JObject.Parse(File.ReadAllText(versionFilePath).Replace("\0", ""));
                versionJson["WallpanelIndex"] = wallpanelIndex;
                if (!realPanel)
                {
                    versionJson["SerialNumber"] = DEVICEPREFIX_WALLPANELS + slaveFolderName;
                }
                File.WriteAllText(versionFilePath, versionJson.ToString(Formatting.None));
            }
            catch (Exception ex)
            {
                return "ERROR: Could not update version.json: " + ex.Message;
            }
            return string.Empty;
        }

        private static string Helper_SynchroniseSlotsIntoSlaveFolders(ZoneX_WallpanelY[] slots)
        {
            string errorMessage = string.Empty;
            foreach (ZoneX_WallpanelY slot in slots.Where(s => s.configurations.slaveFolderName != string.Empty))
            {
                string slaveFolderPath = Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + slot.configurations.slaveFolderName;
                if (errorMessage == string.Empty && File.Exists(slaveFolderPath + "\\slave.cfg"))
                {
                    errorMessage = Helper_UpdateSlaveX_SlaveCfg_FileAndFolder(slot);
                }
                if (errorMessage == string.Empty && File.Exists(slaveFolderPath + "\\version.json"))
                {
                    errorMessage = Helper_UpdateSlaveX_VersionJson_FileAndFolder(slot, !slot.configurations.slaveFolderName.Contains(DEVICEPREFIX_DUMMYSLAVEWP));
                }
            }
            return errorMessage;
        }

        /// <summary>
        /// Reads the device's paired slaves and hands those no slot holds to the slot controls of the main window.
        /// </summary>
        public static void Helper_ShowPairedWallpanelsNoSlotHoldsOnSlotControls()
        {
            ZoneX_WallpanelY[] slots = Helper_GetSlots(((MainWindow)Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels);
            GetDeviceSlaveStatus();
            Helper_HandPairedWallpanelsNoSlotHoldsToSlotControls(slots, Helper_GetPairedWallpanelsNoSlotHolds(slots));
        }

        /// <summary>
        /// Gives each paired wallpanel no slot holds to the control of the slot its files name when that slot is empty,
        /// which then offers to retrieve it; clears the other controls.
        /// </summary>
        private static void Helper_HandPairedWallpanelsNoSlotHoldsToSlotControls(ZoneX_WallpanelY[] slots, Zones_Wallpanels zones_Wallpanels_FW)
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;
            WallpanelPairedUserControl[] slotControls =
            {
                mainWindow.wallpanelPairedUserControl_ZoneA_WP1, mainWindow.wallpanelPairedUserControl_ZoneA_WP2, mainWindow.wallpanelPairedUserControl_ZoneA_WP3, mainWindow.wallpanelPairedUserControl_ZoneA_WP4,
                mainWindow.wallpanelPairedUserControl_ZoneB_WP1, mainWindow.wallpanelPairedUserControl_ZoneB_WP2, mainWindow.wallpanelPairedUserControl_ZoneB_WP3, mainWindow.wallpanelPairedUserControl_ZoneB_WP4,
                mainWindow.wallpanelPairedUserControl_ZoneC_WP1, mainWindow.wallpanelPairedUserControl_ZoneC_WP2, mainWindow.wallpanelPairedUserControl_ZoneC_WP3, mainWindow.wallpanelPairedUserControl_ZoneC_WP4,
                mainWindow.wallpanelPairedUserControl_ZoneD_WP1, mainWindow.wallpanelPairedUserControl_ZoneD_WP2, mainWindow.wallpanelPairedUserControl_ZoneD_WP3, mainWindow.wallpanelPairedUserControl_ZoneD_WP4
            };
            ZoneX_WallpanelY[] fwSlots = Helper_GetSlots(zones_Wallpanels_FW);

            for (int i = 0; i < slotControls.Length; i++)
            {
                if (fwSlots[i].properties.serial != string.Empty && slots[i].configurations.slaveFolderName == string.Empty)
                {
                    slotControls[i].gZoneX_WallpanelY_fwUnassigned = fwSlots[i];
                }
                else
                {
                    slotControls[i].gZoneX_WallpanelY_fwUnassigned = new ZoneX_WallpanelY();
                }
                slotControls[i].UpdateFormValues();
            }
        }

        /// <summary>
        /// The paired wallpanels no slot holds, placed by the WallpanelIndex of their version.json on the device, else by the
        /// bus/slot of their slave.cfg there, with the model of their version.json.
        /// </summary>
        private static Zones_Wallpanels Helper_GetPairedWallpanelsNoSlotHolds(ZoneX_WallpanelY[] slots)
        {
            Zones_Wallpanels zones_Wallpanels_FW = new Zones_Wallpanels();
            ZoneX_WallpanelY[] fwSlots = Helper_GetSlots(zones_Wallpanels_FW);
            string localFilePath = Helper_ApplicationPathHandler.GET_Path_AppRoamingTempFolderPath() + "slave.cfg";
            string localVersionFilePath = Helper_ApplicationPathHandler.GET_Path_AppRoamingTempFolderPath() + "version.json";

            foreach (string slaveFolderName in pairedSlaveFolderNames.Where(n => !slots.Any(s => s.configurations.slaveFolderName == n)))
            {
                Config_Version config_Version = new Config_Version();
                if (Helper_ConfigurationController.Helper_FileSystem_XMODEM_RetrieveSingleFile(Helper_FirmwarePathHandler.GET_Path_AccessorySlaveFolderPath() + slaveFolderName + "/version.json", localVersionFilePath, true, false, false, false))
                {
                    config_Version = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(File.ReadAllText(localVersionFilePath));
                }
                string wallpanelIndex = config_Version.WallpanelIndex;
                // Older panels have no WallpanelIndex in their version.json: their slave.cfg names the slot.
                if (wallpanelIndex == string.Empty && Helper_ConfigurationController.Helper_FileSystem_XMODEM_RetrieveSingleFile(Helper_FirmwarePathHandler.GET_Path_AccessorySlaveFolderPath() + slaveFolderName + "/slave.cfg", localFilePath, true, false, false, false))
                {
                    Config_Slave config_Slave = Helper_AccessoryFunctionHelpers.Helper_SlaveCfg_ConvertJSONStringToObject(File.ReadAllText(localFilePath));
                    if (config_Slave.bus >= 0 && config_Slave.bus < 4 && config_Slave.slot >= 1 && config_Slave.slot <= 4)
                    {
                        wallpanelIndex = Helper_GetWallpanelIndex(config_Slave.bus * 4 + config_Slave.slot - 1);
                    }
                }
                for (int i = 0; i < fwSlots.Length; i++)
                {
                    if (Helper_GetWallpanelIndex(i) == wallpanelIndex)
                    {
                        fwSlots[i].properties.serial = slaveFolderName;
                        fwSlots[i].properties.model = config_Version.ModelName;
                        fwSlots[i].configurations.slaveFolderName = slaveFolderName;
                    }
                }
                // The temp folder is zipped on export, so the retrieved files are not left there.
                foreach (string retrievedFilePath in new[] { localFilePath, localVersionFilePath }.Where(File.Exists))
                {
                    File.Delete(retrievedFilePath);
                }
            }
            return zones_Wallpanels_FW;
        }
    }
}
