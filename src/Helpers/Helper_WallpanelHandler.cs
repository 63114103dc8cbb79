/*
 * Builds, reads, repairs and exchanges the per-wallpanel configuration folders under the
 * application's roaming "slaves" directory. It also keeps the active repository's sixteen
 * zone/wallpanel slots, A1 to D4, pointed at those folders. A dispatcher picks a per-model
 * generator that writes default button, LED, encoder, Bluetooth and version files. Scanners read
 * version.json or slave.cfg in each folder to assign slots, allocate missing slots or normalise
 * imported serials. Download routines pull the same files from the device through console commands
 * and single-file transfers, and two swap routines exchange the configuration of neighbouring
 * wallpanels in one zone. Failures are mostly caught and shown in a popup; string-returning
 * methods also hand back a non-empty message, and an empty string means success.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Text;
using PelteNia.DialogBoxes;
using PelteNia.Repository;
using static PelteNia.Repository.RepoConfig;

namespace PelteNia.Helpers
{
    /// <summary>
    /// Static and stateless: the class keeps no fields, so all shared state lives on disk under the
    /// roaming folder and in the main window's ActiveRepo, which several methods reach through
    /// Application.Current.MainWindow.
    /// </summary>
    internal static class Helper_WallpanelHandler
    {
        /// <summary>
        /// Chooses the generator by remote-control type and passes the folder name and zone
        /// straight through, returning that generator's result. ZMPS, Unknown and any other value
        /// match no branch, so no folder or file is created and the method returns the empty
        /// string, the same value a successful generator returns.
        /// </summary>
        public static string Helper_GenerateDefaultSlaveFolder(RemoteControlEnumType ActiveRemoteControlType, string slaveFolderName, WallpanelZoneXEnum WallpanelZoneX)
        {

            string retMsg = string.Empty;

            // The branches are tested in sequence and each compares against one enum value, so at
            // most one generator runs per call.
            if (ActiveRemoteControlType == RemoteControlEnumType.WP10)
            {
                retMsg = Helper_GenerateDefaultWP10ConfigurationFiles(slaveFolderName, WallpanelZoneX);
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4R)
            {
                retMsg = Helper_GenerateDefaultWP4RConfigurationFiles(slaveFolderName, WallpanelZoneX);
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WPVOL)
            {
                retMsg = Helper_GenerateDefaultWPVOLConfigurationFiles(slaveFolderName, WallpanelZoneX);
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WPBT)
            {
                retMsg = Helper_GenerateDefaultWPBTConfigurationFiles(slaveFolderName, WallpanelZoneX);
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.Z624PS)
            {
                retMsg = Helper_GenerateDefaultZ624PSConfigurationFiles(slaveFolderName, WallpanelZoneX);
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4S)
            {
                retMsg = Helper_GenerateDefaultWP4SConfigurationFiles(slaveFolderName, WallpanelZoneX);
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4S_EU)
            {
                retMsg = Helper_GenerateDefaultWP4S_EUConfigurationFiles(slaveFolderName, WallpanelZoneX);
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4M)
            {
                retMsg = Helper_GenerateDefaultWP4MConfigurationFiles(slaveFolderName, WallpanelZoneX);
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4M_EU)
            {
                retMsg = Helper_GenerateDefaultWP4M_EUConfigurationFiles(slaveFolderName, WallpanelZoneX);
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4R_EU)
            {
                retMsg = Helper_GenerateDefaultWP4R_EUConfigurationFiles(slaveFolderName, WallpanelZoneX);
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WPVOL_EU)
            {
                retMsg = Helper_GenerateDefaultWPVOL_EUConfigurationFiles(slaveFolderName, WallpanelZoneX);
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WPBT_EU)
            {
                retMsg = Helper_GenerateDefaultWPBT_EUConfigurationFiles(slaveFolderName, WallpanelZoneX);
            }
            // retMsg is empty unless the chosen generator reported a failure, in which case it
            // starts with "ERROR".
            return retMsg;
        }

        /// <summary>
        /// Writes the WP10 default set into the slave folder: ten button files, six LED files and
        /// then version.json, 17 files in all, in that order. The first failure shows a popup and
        /// returns "ERROR: " plus the exception message. Files written before the failure stay on
        /// disk and later ones are not attempted, so a failed call can leave a partial folder.
        /// </summary>
        public static string Helper_GenerateDefaultWP10ConfigurationFiles(string slaveFolderName, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Stays empty on success; every failure path below returns at once instead of
            // accumulating messages.
            string retMsg = string.Empty;

            //Process slave folder
            List<string> config_file_list = new List<string>();
            // Array position doubles as the zero-based index handed to the default-config getters,
            // so btn1.json is generated with index 0 and btn10.json with index 9.
            string[] btn_file_list = new string[10] { "btn1.json", "btn2.json", "btn3.json", "btn4.json", "btn5.json", "btn6.json", "btn7.json", "btn8.json", "btn9.json", "btn10.json" };
            // Six LED files, again indexed from 0: led1.json gets index 0 and led6.json index 5.
            string[] led_file_list = new string[6] { "led1.json", "led2.json", "led3.json", "led4.json", "led5.json", "led6.json" };
            string[] version_file_list = new string[1] { "version.json" };
            // Here the folder path is the slave-folder path from the path handler with the folder
            // name appended by plain string concatenation. Path.Combine with a single argument
            // returns that string unchanged, so the separator between the two parts has to come
            // from the base path itself.
            string SlaveRootFolder = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + slaveFolderName);

            /*
             * Create Directory before performing writes as write without targeted folder will throw exception
             */
            try
            {
                // CreateDirectory also succeeds when the folder already exists, so regenerating
                // into an existing folder overwrites the files this method names and leaves any
                // other files in place.
                Directory.CreateDirectory(SlaveRootFolder);
            }
            catch (Exception ex)
            {
                // A directory failure uses the Continue button, while the write failures below use
                // OK; in both cases the method returns before any file is written.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to create directory. Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                retMsg = "ERROR: " + ex.Message.ToString();
                return retMsg;
            }


            // Buttons are written first; the loop stops at the first file that cannot be written.
            for (int i = 0; i < btn_file_list.Length; i++)
            {
                config_file_list.Add(btn_file_list[i]);
                Config_Button Config_Button = Helper_GenerateDefaultButtonXConfig(i);
                // The content actually written comes from the shared default-config class, keyed
                // by the zero-based index and the zone passed in.
                Config_Button = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP10_ButtonX(i, wallpanelZoneXEnum);
                try
                {
                    // A StreamWriter opened with only a path truncates an existing file and writes
                    // UTF-8 without a byte-order mark. The path joins folder and file name with a
                    // backslash.
                    using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + btn_file_list[i]))
                    {
                        // The button object is turned into a JSON tree so that Zones, Chime and
                        // Filename can be dropped from the nested Btn object before writing;
                        // everything else in Config_Button is kept. JObject.Remove returns false
                        // for a key that is absent, so the three removals never fail on a missing
                        // key.
                        JObject jObject = JObject.FromObject(Config_Button);
                        JObject jobj = (JObject)jObject["Btn"];
                        jobj.Remove("Zones");
                        jobj.Remove("Chime");
                        jobj.Remove("Filename");
                        // Formatting.None writes the tree on one line with no indentation, the
                        // same compact form that JsonConvert.SerializeObject gives the LED and
                        // version files.
                        string retStr = jObject.ToString(Newtonsoft.Json.Formatting.None);
                        sw.Write(retStr);
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    // The popup keeps the exception text, and the returned string repeats it after
                    // the "ERROR: " prefix so callers can show or log it.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    retMsg = "ERROR: " + e.Message.ToString();
                    return retMsg;
                }
            }

            // LED files are serialised whole with JsonConvert, so unlike the button files no field
            // is removed.
            for (int i = 0; i < led_file_list.Length; i++)
            {
                config_file_list.Add(led_file_list[i]);
                Config_Led Config_Led = Helper_GenerateDefaultLedXConfig(i);
                // Each LED default is requested with its zero-based index and the zone, e.g.
                // led4.json with index 3.
                Config_Led = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP10_LedX(i, wallpanelZoneXEnum);
                try
                {
                    using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + led_file_list[i]))
                    {
                        // An exception from serialisation or writing lands in the catch below and
                        // ends the method, leaving the button files and any earlier LED files in
                        // place.
                        string retStr = JsonConvert.SerializeObject(Config_Led);
                        sw.Write(retStr);
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    retMsg = "ERROR: " + e.Message.ToString();
                    return retMsg;
                }
            }

            // The version object written here comes from the WP10-specific default on the next
            // line, not from the generic builder's placeholder serial.
            Config_Version Default_Config_Version = Helper_GenerateDefaultVersionConfig(RemoteControlEnumType.WP10, wallpanelZoneXEnum);
            Default_Config_Version = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP10_Version(wallpanelZoneXEnum);
            // The serial is forced to the fixed eight-character prefix followed by the folder
            // name. With an eight-character name such as "EJAXXXA1" the result is
            // "NSNN1234EJAXXXA1", sixteen characters, the length the normalise routine uses to
            // derive folder names.
            Default_Config_Version.SerialNumber = "NSNN1234" + slaveFolderName;
            // version.json is written last, after every button and LED file succeeded, so a
            // version.json produced by this call implies the whole set was written.
            config_file_list.Add(version_file_list[0]);
            try
            {
                using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + version_file_list[0]))
                {
                    string retStr = JsonConvert.SerializeObject(Default_Config_Version);
                    sw.Write(retStr);
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                retMsg = "ERROR: " + e.Message.ToString();
                return retMsg;
            }

            // Reaching here means all 17 files were written; retMsg is still empty.
            return retMsg;
        }

        /// <summary>
        /// Writes the WP4R default set: four numbered buttons plus btnenc.json, six LED files,
        /// enc.json and version.json, 13 files in all. It follows the WP10 generator's error rule:
        /// the first failure shows a popup, returns "ERROR: " plus the message, and keeps the files
        /// already written.
        /// </summary>
        public static string Helper_GenerateDefaultWP4RConfigurationFiles(string slaveFolderName, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            string retMsg = string.Empty;

            //Process slave folder
            List<string> config_file_list = new List<string>();
            // btnenc.json sits at index 4, so the encoder-button getter is called with i = 4 while
            // btn1.json to btn4.json get 0 to 3.
            string[] btn_file_list = new string[5] { "btn1.json", "btn2.json", "btn3.json", "btn4.json", "btnenc.json" };
            string[] enc_file_list = new string[1] { "enc.json" };
            // led_mute.json and led_bg.json take positions 4 and 5; the loop passes those
            // positions as their indices, and name checks route them to their own getters.
            string[] led_file_list = new string[6] { "led1.json", "led2.json", "led3.json", "led4.json", "led_mute.json", "led_bg.json" };
            string[] version_file_list = new string[1] { "version.json" };
            // Unlike the WP10 generator, this path is built with Path.Combine from the roaming
            // root and a "slaves\\" + name segment; the outer Path.Combine with one argument adds
            // nothing.
            string SlaveRootFolder = Path.Combine(Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves\\" + slaveFolderName));

            /*
             * Create Directory before performing writes as write without targeted folder will throw exception
             */
            try
            {
                // Creating the folder first lets every StreamWriter below open its file without a
                // DirectoryNotFoundException.
                Directory.CreateDirectory(SlaveRootFolder);
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to create directory. Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                retMsg = "ERROR: " + ex.Message.ToString();
                return retMsg;
            }


            // Five button files, each trimmed of Zones, Chime and Filename before writing, as in
            // the WP10 generator.
            for (int i = 0; i < btn_file_list.Length; i++)
            {
                config_file_list.Add(btn_file_list[i]);
                Config_Button Config_Button = Helper_GenerateDefaultButtonXConfig(i);
                // The file name, not the index, picks the encoder-button default. Reordering the
                // array therefore keeps the routing but changes the index each getter receives.
                if (btn_file_list[i] == "btnenc.json")
                {
                    Config_Button = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4RWPVOL_ButtonEncoder(i, wallpanelZoneXEnum);
                }
                else
                {
                    Config_Button = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4RWPVOL_ButtonX(i, wallpanelZoneXEnum);
                }
                try
                {
                    // Each button file replaces any file of the same name in the folder.
                    using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + btn_file_list[i]))
                    {
                        // The trimming needs Config_Button to serialise with a "Btn" object, since
                        // the cast below takes that property as a JObject.
                        JObject jObject = JObject.FromObject(Config_Button);
                        JObject jobj = (JObject)jObject["Btn"];
                        jobj.Remove("Zones");
                        jobj.Remove("Chime");
                        jobj.Remove("Filename");
                        string retStr = jObject.ToString(Newtonsoft.Json.Formatting.None);
                        sw.Write(retStr);
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    retMsg = "ERROR: " + e.Message.ToString();
                    return retMsg;
                }
            }

            // Six LED files; the name checks choose among three getters.
            for (int i = 0; i < led_file_list.Length; i++)
            {
                config_file_list.Add(led_file_list[i]);
                Config_Led Config_Led = Helper_GenerateDefaultLedXConfig(i);
                // Name matches send the two special LEDs to their own getters and every other name
                // goes to the numbered-LED getter. Example: i = 5 is led_bg.json and goes to the
                // background getter with index 5, while i = 2 is led3.json and uses the numbered
                // getter with index 2.
                if (led_file_list[i] == "led_mute.json")
                {
                    Config_Led = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4RWPVOL_LedMuteX(i, wallpanelZoneXEnum);
                }
                else if (led_file_list[i] == "led_bg.json")
                {
                    Config_Led = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4RWPVOL_LedBackgroundX(i, wallpanelZoneXEnum);
                }
                else
                {
                    // Numbered LEDs led1.json to led4.json use indices 0 to 3.
                    Config_Led = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4RWPVOL_LedX(i, wallpanelZoneXEnum);
                }
                try
                {
                    // The LED object is written with JsonConvert and all of its properties, unlike
                    // the trimmed button files.
                    using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + led_file_list[i]))
                    {
                        string retStr = JsonConvert.SerializeObject(Config_Led);
                        sw.Write(retStr);
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    retMsg = "ERROR: " + e.Message.ToString();
                    return retMsg;
                }
            }

            // enc.json is written only after every button and LED file succeeded.
            config_file_list.Add(enc_file_list[0]);
            Config_Encoder Config_Encoder = Helper_GenerateDefaultEncoderXConfig(0);
            // The encoder default takes only the zone, so there is a single encoder entry per
            // panel.
            Config_Encoder = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4RWPVOL_EncoderX(wallpanelZoneXEnum);
            try
            {
                using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + enc_file_list[0]))
                {
                    string retStr = JsonConvert.SerializeObject(Config_Encoder);
                    sw.Write(retStr);
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                retMsg = "ERROR: " + e.Message.ToString();
                return retMsg;
            }

            // The WP4R version default on the next line is what gets written; only its serial is
            // changed afterwards.
            Config_Version Default_Config_Version = Helper_GenerateDefaultVersionConfig(RemoteControlEnumType.WP4R, wallpanelZoneXEnum);
            Default_Config_Version = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4R_Version(wallpanelZoneXEnum);
            // Same serial rule as the WP10 generator: the fixed prefix followed by the folder
            // name.
            Default_Config_Version.SerialNumber = "NSNN1234" + slaveFolderName;
            config_file_list.Add(version_file_list[0]);
            try
            {
                using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + version_file_list[0]))
                {
                    string retStr = JsonConvert.SerializeObject(Default_Config_Version);
                    sw.Write(retStr);
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                retMsg = "ERROR: " + e.Message.ToString();
                return retMsg;
            }

            // Empty means all 13 files were written.
            return retMsg;
        }

        /// <summary>
        /// Same 13-file layout, name routing and getters as the WP4R generator; the button, LED and
        /// encoder getters are the shared WP4R/WPVOL ones. The version default is WPVOL-specific,
        /// and returned messages start with "ERROR :", so callers should test for a non-empty
        /// result rather than an exact prefix.
        /// </summary>
        public static string Helper_GenerateDefaultWPVOLConfigurationFiles(string slaveFolderName, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            string retMsg = string.Empty;

            //Process slave folder
            List<string> config_file_list = new List<string>();
            // btnenc.json is again the fifth entry and therefore receives index 4.
            string[] btn_file_list = new string[5] { "btn1.json", "btn2.json", "btn3.json", "btn4.json", "btnenc.json" };
            string[] enc_file_list = new string[1] { "enc.json" };
            string[] led_file_list = new string[6] { "led1.json", "led2.json", "led3.json", "led4.json", "led_mute.json", "led_bg.json" };
            string[] version_file_list = new string[1] { "version.json" };
            // Path built with Path.Combine and a "slaves\\" + name segment, as in the WP4R
            // generator.
            string SlaveRootFolder = Path.Combine(Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves\\" + slaveFolderName));

            /*
             * Create Directory before performing writes as write without targeted folder will throw exception
             */
            try
            {
                Directory.CreateDirectory(SlaveRootFolder);
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to create directory. Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                retMsg = "ERROR: " + ex.Message.ToString();
                return retMsg;
            }


            // Button files are trimmed of Zones, Chime and Filename exactly as for WP4R.
            for (int i = 0; i < btn_file_list.Length; i++)
            {
                config_file_list.Add(btn_file_list[i]);
                Config_Button Config_Button = Helper_GenerateDefaultButtonXConfig(i);
                // Name-based routing: only btnenc.json uses the encoder-button default.
                if (btn_file_list[i] == "btnenc.json")
                {
                    Config_Button = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4RWPVOL_ButtonEncoder(i, wallpanelZoneXEnum);
                }
                else
                {
                    Config_Button = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4RWPVOL_ButtonX(i, wallpanelZoneXEnum);
                }
                try
                {
                    using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + btn_file_list[i]))
                    {
                        // The JSON tree lets the three fields be removed from the nested Btn
                        // object before the compact write.
                        JObject jObject = JObject.FromObject(Config_Button);
                        JObject jobj = (JObject)jObject["Btn"];
                        jobj.Remove("Zones");
                        jobj.Remove("Chime");
                        jobj.Remove("Filename");
                        string retStr = jObject.ToString(Newtonsoft.Json.Formatting.None);
                        sw.Write(retStr);
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    // The message prefix here is "ERROR :", with the space before the colon.
                    retMsg = "ERROR :" + e.Message.ToString();
                    return retMsg;
                }
            }

            // LED routing matches the WP4R generator: led_mute.json at index 4, led_bg.json at
            // index 5, the rest numbered.
            for (int i = 0; i < led_file_list.Length; i++)
            {
                config_file_list.Add(led_file_list[i]);
                Config_Led Config_Led = Helper_GenerateDefaultLedXConfig(i);
                // The mute LED is chosen by file name; its index argument is 4.
                if (led_file_list[i] == "led_mute.json")
                {
                    Config_Led = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4RWPVOL_LedMuteX(i, wallpanelZoneXEnum);
                }
                else if (led_file_list[i] == "led_bg.json")
                {
                    Config_Led = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4RWPVOL_LedBackgroundX(i, wallpanelZoneXEnum);
                }
                else
                {
                    Config_Led = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4RWPVOL_LedX(i, wallpanelZoneXEnum);
                }
                try
                {
                    using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + led_file_list[i]))
                    {
                        // LED objects are written whole.
                        string retStr = JsonConvert.SerializeObject(Config_Led);
                        sw.Write(retStr);
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    retMsg = "ERROR :" + e.Message.ToString();
                    return retMsg;
                }
            }

            // enc.json follows the LEDs; a failure here leaves every button and LED file in place
            // but no encoder or version file.
            config_file_list.Add(enc_file_list[0]);
            Config_Encoder Config_Encoder = Helper_GenerateDefaultEncoderXConfig(0);
            Config_Encoder = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4RWPVOL_EncoderX(wallpanelZoneXEnum);
            try
            {
                using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + enc_file_list[0]))
                {
                    string retStr = JsonConvert.SerializeObject(Config_Encoder);
                    sw.Write(retStr);
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                retMsg = "ERROR :" + e.Message.ToString();
                return retMsg;
            }

            // The WPVOL version default replaces the generic one, and its serial is then
            // overwritten from the folder name.
            Config_Version Default_Config_Version = Helper_GenerateDefaultVersionConfig(RemoteControlEnumType.WPVOL, wallpanelZoneXEnum);
            Default_Config_Version = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WPVOL_Version(wallpanelZoneXEnum);
            Default_Config_Version.SerialNumber = "NSNN1234" + slaveFolderName;
            config_file_list.Add(version_file_list[0]);
            try
            {
                using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + version_file_list[0]))
                {
                    string retStr = JsonConvert.SerializeObject(Default_Config_Version);
                    sw.Write(retStr);
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                retMsg = "ERROR :" + e.Message.ToString();
                return retMsg;
            }

            // Empty on full success.
            return retMsg;
        }

        /// <summary>
        /// Writes only bt.cfg and version.json for WPBT, with no button, LED or encoder files.
        /// bt.cfg is plain key=value text with '#' comment header lines, not JSON.
        /// </summary>
        public static string Helper_GenerateDefaultWPBTConfigurationFiles(string slaveFolderName, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            string retMsg = string.Empty;

            //Process slave folder
            List<string> config_file_list = new List<string>();
            // version.json is the only JSON file this model gets.
            string[] version_file_list = new string[1] { "version.json" };
            // Path built with Path.Combine and a "slaves\\" + name segment.
            string SlaveRootFolder = Path.Combine(Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves\\" + slaveFolderName));

            /*
             * Create Directory before performing writes as write without targeted folder will throw exception
             */
            try
            {
                // A directory failure returns before bt.cfg is attempted.
                Directory.CreateDirectory(SlaveRootFolder);
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to create directory. Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                retMsg = "ERROR: " + ex.Message.ToString();
                return retMsg;
            }

            try
            {
                // The file name is recorded before the writer opens, inside the same try as the
                // write.
                config_file_list.Add("bt.cfg");
                // WriteLine ends each line with Environment.NewLine, CRLF on Windows, so the file
                // has one setting per line.
                using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\bt.cfg"))
                {
                    // The first header lines carry a product banner and the device type as
                    // comments.
                    sw.WriteLine("# This is a configuration file for a Northwind Audio product");
                    sw.WriteLine("# Device: WPBT");
                    // The header records the executing assembly's full four-part version and the
                    // local date and time of generation in long, culture-dependent formats, so two
                    // generations differ in these lines even when the settings are identical.
                    sw.WriteLine("# Software: PelteNia V" + Assembly.GetExecutingAssembly().GetName().Version.ToString());
                    sw.WriteLine("# Date:   " + DateTime.Now.ToLongDateString());
                    sw.WriteLine("# Time:   " + DateTime.Now.ToLongTimeString());
                    sw.WriteLine("#----------------------------------------------------------------------------------------");
                    sw.WriteLine("# WARNING: Modifying this configuration incorrectly could prevent the device working");
                    // CONFIG_VERSION is the only value read from the active repository,
                    // upper-cased. The cast needs Application.Current.MainWindow to be this
                    // application's MainWindow; a failed cast or a null Bluetooth_Config throws
                    // inside this try and the method returns an error.
                    sw.WriteLine("CONFIG_VERSION=" + ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.Bluetooth_Config.CONFIG_VERSION.ToString().ToUpper());
                    // The remaining settings are constant literals, identical in every generated
                    // WPBT folder.
                    sw.WriteLine("BT_ENABLED=TRUE");
                    sw.WriteLine("BT_NAME=\"" + "WPBT-" + "\"");
                    sw.WriteLine("PIN_ENABLED=TRUE");
                    sw.WriteLine("PIN=2626");
                    sw.WriteLine("PHONE_ENABLED=TRUE");
                    sw.WriteLine("PAIRING_TIMEOUT_ENABLED=TRUE");
                    sw.WriteLine("TIMEOUT_PERIOD=60");
                    sw.WriteLine("PAIRING_MODE=7");
                    sw.WriteLine("STEREO_ENABLED=FALSE");
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                retMsg = "ERROR :" + e.Message.ToString();
                return retMsg;
            }

            // WPBT uses the generic version builder directly, with no model-specific getter, so
            // DeviceName and ModelName are "WPBT" and the zone name becomes WallpanelIndex.
            Config_Version Default_Config_Version = Helper_GenerateDefaultVersionConfig(RemoteControlEnumType.WPBT, wallpanelZoneXEnum);
            // The builder's fixed placeholder serial is replaced by the prefix plus the folder
            // name.
            Default_Config_Version.SerialNumber = "NSNN1234" + slaveFolderName;
            config_file_list.Add(version_file_list[0]);
            try
            {
                using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + version_file_list[0]))
                {
                    string retStr = JsonConvert.SerializeObject(Default_Config_Version);
                    sw.Write(retStr);
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                retMsg = "ERROR :" + e.Message.ToString();
                return retMsg;
            }

            // Empty when both files were written.
            return retMsg;
        }

        /// <summary>
        /// Writes the Z624PS default set: four button files, four numbered LEDs plus busyled.json
        /// and chimeled.json, and version.json, 11 files in all, stopping at the first failure.
        /// </summary>
        public static string Helper_GenerateDefaultZ624PSConfigurationFiles(string slaveFolderName, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            string retMsg = string.Empty;

            //Process slave folder
            List<string> config_file_list = new List<string>();
            // Four buttons, indices 0 to 3.
            string[] btn_file_list = new string[4] { "btn1.json", "btn2.json", "btn3.json", "btn4.json" };
            // busyled.json and chimeled.json take positions 4 and 5, after the four numbered LEDs.
            string[] led_file_list = new string[6] { "led1.json", "led2.json", "led3.json", "led4.json", "busyled.json", "chimeled.json" };
            string[] version_file_list = new string[1] { "version.json" };
            // Path built with Path.Combine and a "slaves\\" + name segment.
            string SlaveRootFolder = Path.Combine(Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves\\" + slaveFolderName));

            /*
             * Create Directory before performing writes as write without targeted folder will throw exception
             */
            try
            {
                Directory.CreateDirectory(SlaveRootFolder);
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to create directory. Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                retMsg = "ERROR: " + ex.Message.ToString();
                return retMsg;
            }


            // Buttons are written first, one file per entry.
            for (int i = 0; i < btn_file_list.Length; i++)
            {
                config_file_list.Add(btn_file_list[i]);
                Config_Button Config_Button = Helper_GenerateDefaultButtonXConfig(i);
                // The Z624PS-specific button default is keyed by index and zone.
                Config_Button = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_Z624PS_ButtonX(i, wallpanelZoneXEnum);
                try
                {
                    using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + btn_file_list[i]))
                    {
                        // Z624PS buttons are serialised whole, so unlike every other
                        // button-writing generator here their files keep the Zones, Chime and
                        // Filename fields.
                        string retStr = JsonConvert.SerializeObject(Config_Button);
                        sw.Write(retStr);
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    retMsg = "ERROR :" + e.Message.ToString();
                    return retMsg;
                }
            }

            // LED routing by name: two special LEDs, the rest numbered.
            for (int i = 0; i < led_file_list.Length; i++)
            {
                config_file_list.Add(led_file_list[i]);
                Config_Led Config_Led = Helper_GenerateDefaultLedXConfig(i);
                // busyled.json (index 4) and chimeled.json (index 5) use getters that take the
                // index but no zone; only the numbered LEDs get the zone.
                if (led_file_list[i] == "busyled.json")
                {
                    Config_Led = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_Z624PS_LedBusy(i);
                }
                else if (led_file_list[i] == "chimeled.json")
                {
                    Config_Led = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_Z624PS_LedChime(i);
                }
                else
                {
                    // Numbered LEDs led1.json to led4.json, indices 0 to 3, with the zone.
                    Config_Led = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_Z624PS_LedX(i, wallpanelZoneXEnum);
                }
                try
                {
                    using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + led_file_list[i]))
                    {
                        string retStr = JsonConvert.SerializeObject(Config_Led);
                        sw.Write(retStr);
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    retMsg = "ERROR :" + e.Message.ToString();
                    return retMsg;
                }
            }

            // The Z624PS version default is written with its serial replaced by the prefix plus
            // folder name.
            Config_Version Default_Config_Version = Helper_GenerateDefaultVersionConfig(RemoteControlEnumType.Z624PS, wallpanelZoneXEnum);
            Default_Config_Version = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_Z624PS_Version(wallpanelZoneXEnum);
            Default_Config_Version.SerialNumber = "NSNN1234" + slaveFolderName;
            config_file_list.Add(version_file_list[0]);
            try
            {
                using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + version_file_list[0]))
                {
                    string retStr = JsonConvert.SerializeObject(Default_Config_Version);
                    sw.Write(retStr);
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                retMsg = "ERROR :" + e.Message.ToString();
                return retMsg;
            }

            // Empty when all 11 files were written.
            return retMsg;
        }

        /// <summary>
        /// Writes four button files, four LED files and version.json, 9 files in all, for WP4S.
        /// Like WP10, the folder path is built by concatenating the slave-folder path and the name,
        /// and each button file is trimmed of Zones, Chime and Filename.
        /// </summary>
        public static string Helper_GenerateDefaultWP4SConfigurationFiles(string slaveFolderName, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            string retMsg = string.Empty;

            //Process slave folder
            List<string> config_file_list = new List<string>();
            // Four buttons, indices 0 to 3.
            string[] btn_file_list = new string[4] { "btn1.json", "btn2.json", "btn3.json", "btn4.json" };
            string[] led_file_list = new string[4] { "led1.json", "led2.json", "led3.json", "led4.json" };
            string[] version_file_list = new string[1] { "version.json" };
            // The nested Path.Combine calls each receive one already concatenated string and
            // return it unchanged.
            string SlaveRootFolder = Path.Combine(Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + slaveFolderName));

            /*
             * Create Directory before performing writes as write without targeted folder will throw exception
             */
            try
            {
                Directory.CreateDirectory(SlaveRootFolder);
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to create directory. Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                retMsg = "ERROR: " + ex.Message.ToString();
                return retMsg;
            }


            // Each button is written as soon as it is built; a failure leaves earlier button files
            // on disk.
            for (int i = 0; i < btn_file_list.Length; i++)
            {
                config_file_list.Add(btn_file_list[i]);
                Config_Button Config_Button = Helper_GenerateDefaultButtonXConfig(i);
                // Content comes from the WP4S button default for this index and zone.
                Config_Button = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4S_ButtonX(i, wallpanelZoneXEnum);
                try
                {
                    using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + btn_file_list[i]))
                    {
                        // Trimming goes through a JSON tree, as in the WP10 generator.
                        JObject jObject = JObject.FromObject(Config_Button);
                        JObject jobj = (JObject)jObject["Btn"];
                        jobj.Remove("Zones");
                        jobj.Remove("Chime");
                        jobj.Remove("Filename");
                        string retStr = jObject.ToString(Newtonsoft.Json.Formatting.None);
                        sw.Write(retStr);
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    retMsg = "ERROR: " + e.Message.ToString();
                    return retMsg;
                }
            }

            // Four LED files with no special names, so every LED uses the same getter.
            for (int i = 0; i < led_file_list.Length; i++)
            {
                config_file_list.Add(led_file_list[i]);
                Config_Led Config_Led = Helper_GenerateDefaultLedXConfig(i);
                // WP4S LED default keyed by index and zone.
                Config_Led = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4S_LedX(i, wallpanelZoneXEnum);
                try
                {
                    using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + led_file_list[i]))
                    {
                        string retStr = JsonConvert.SerializeObject(Config_Led);
                        sw.Write(retStr);
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    retMsg = "ERROR: " + e.Message.ToString();
                    return retMsg;
                }
            }

            // The WP4S version default is written with the folder-derived serial.
            Config_Version Default_Config_Version = Helper_GenerateDefaultVersionConfig(RemoteControlEnumType.WP4S, wallpanelZoneXEnum);
            Default_Config_Version = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4S_Version(wallpanelZoneXEnum);
            Default_Config_Version.SerialNumber = "NSNN1234" + slaveFolderName;
            config_file_list.Add(version_file_list[0]);
            try
            {
                using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + version_file_list[0]))
                {
                    string retStr = JsonConvert.SerializeObject(Default_Config_Version);
                    sw.Write(retStr);
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                retMsg = "ERROR: " + e.Message.ToString();
                return retMsg;
            }

            // Empty when all nine files were written.
            return retMsg;
        }

        /// <summary>
        /// Identical flow to the WP4S generator, nine files in all, with the EU getters supplying
        /// button, LED and version content.
        /// </summary>
        public static string Helper_GenerateDefaultWP4S_EUConfigurationFiles(string slaveFolderName, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            string retMsg = string.Empty;

            //Process slave folder
            List<string> config_file_list = new List<string>();
            string[] btn_file_list = new string[4] { "btn1.json", "btn2.json", "btn3.json", "btn4.json" };
            string[] led_file_list = new string[4] { "led1.json", "led2.json", "led3.json", "led4.json" };
            string[] version_file_list = new string[1] { "version.json" };
            // Path built by concatenation, as for WP4S.
            string SlaveRootFolder = Path.Combine(Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + slaveFolderName));

            /*
             * Create Directory before performing writes as write without targeted folder will throw exception
             */
            try
            {
                Directory.CreateDirectory(SlaveRootFolder);
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to create directory. Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                retMsg = "ERROR: " + ex.Message.ToString();
                return retMsg;
            }


            for (int i = 0; i < btn_file_list.Length; i++)
            {
                config_file_list.Add(btn_file_list[i]);
                Config_Button Config_Button = Helper_GenerateDefaultButtonXConfig(i);
                // The WP4S_EU button default is used; the trimming that follows is unchanged.
                Config_Button = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4S_EU_ButtonX(i, wallpanelZoneXEnum);
                try
                {
                    using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + btn_file_list[i]))
                    {
                        JObject jObject = JObject.FromObject(Config_Button);
                        JObject jobj = (JObject)jObject["Btn"];
                        jobj.Remove("Zones");
                        jobj.Remove("Chime");
                        jobj.Remove("Filename");
                        string retStr = jObject.ToString(Newtonsoft.Json.Formatting.None);
                        sw.Write(retStr);
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    retMsg = "ERROR: " + e.Message.ToString();
                    return retMsg;
                }
            }

            for (int i = 0; i < led_file_list.Length; i++)
            {
                config_file_list.Add(led_file_list[i]);
                Config_Led Config_Led = Helper_GenerateDefaultLedXConfig(i);
                // WP4S_EU LED default keyed by index and zone.
                Config_Led = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4S_EU_LedX(i, wallpanelZoneXEnum);
                try
                {
                    using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + led_file_list[i]))
                    {
                        string retStr = JsonConvert.SerializeObject(Config_Led);
                        sw.Write(retStr);
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    retMsg = "ERROR: " + e.Message.ToString();
                    return retMsg;
                }
            }

            // The EU version default replaces the generic one before the serial is set.
            Config_Version Default_Config_Version = Helper_GenerateDefaultVersionConfig(RemoteControlEnumType.WP4S_EU, wallpanelZoneXEnum);
            Default_Config_Version = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4S_EU_Version(wallpanelZoneXEnum);
            Default_Config_Version.SerialNumber = "NSNN1234" + slaveFolderName;
            config_file_list.Add(version_file_list[0]);
            try
            {
                using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + version_file_list[0]))
                {
                    string retStr = JsonConvert.SerializeObject(Default_Config_Version);
                    sw.Write(retStr);
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                retMsg = "ERROR: " + e.Message.ToString();
                return retMsg;
            }

            return retMsg;
        }

        /// <summary>
        /// WP4M variant of the nine-file flow: four trimmed buttons, four LEDs, then version.json,
        /// with WP4M getters.
        /// </summary>
        public static string Helper_GenerateDefaultWP4MConfigurationFiles(string slaveFolderName, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            string retMsg = string.Empty;

            //Process slave folder
            List<string> config_file_list = new List<string>();
            string[] btn_file_list = new string[4] { "btn1.json", "btn2.json", "btn3.json", "btn4.json" };
            string[] led_file_list = new string[4] { "led1.json", "led2.json", "led3.json", "led4.json" };
            string[] version_file_list = new string[1] { "version.json" };
            // Path built by concatenation, as for WP4S.
            string SlaveRootFolder = Path.Combine(Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + slaveFolderName));

            /*
             * Create Directory before performing writes as write without targeted folder will throw exception
             */
            try
            {
                Directory.CreateDirectory(SlaveRootFolder);
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to create directory. Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                retMsg = "ERROR: " + ex.Message.ToString();
                return retMsg;
            }


            for (int i = 0; i < btn_file_list.Length; i++)
            {
                config_file_list.Add(btn_file_list[i]);
                Config_Button Config_Button = Helper_GenerateDefaultButtonXConfig(i);
                // WP4M button default for this index and zone.
                Config_Button = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4M_ButtonX(i, wallpanelZoneXEnum);
                try
                {
                    using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + btn_file_list[i]))
                    {
                        JObject jObject = JObject.FromObject(Config_Button);
                        JObject jobj = (JObject)jObject["Btn"];
                        jobj.Remove("Zones");
                        jobj.Remove("Chime");
                        jobj.Remove("Filename");
                        string retStr = jObject.ToString(Newtonsoft.Json.Formatting.None);
                        sw.Write(retStr);
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    retMsg = "ERROR: " + e.Message.ToString();
                    return retMsg;
                }
            }

            for (int i = 0; i < led_file_list.Length; i++)
            {
                config_file_list.Add(led_file_list[i]);
                Config_Led Config_Led = Helper_GenerateDefaultLedXConfig(i);
                // WP4M LED default for this index and zone.
                Config_Led = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4M_LedX(i, wallpanelZoneXEnum);
                try
                {
                    using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + led_file_list[i]))
                    {
                        string retStr = JsonConvert.SerializeObject(Config_Led);
                        sw.Write(retStr);
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    retMsg = "ERROR: " + e.Message.ToString();
                    return retMsg;
                }
            }

            // The WP4M version default supplies the version fields; the generic builder has no
            // WP4M serial and would leave it empty, but the serial is overwritten on the next line
            // anyway.
            Config_Version Default_Config_Version = Helper_GenerateDefaultVersionConfig(RemoteControlEnumType.WP4M, wallpanelZoneXEnum);
            Default_Config_Version = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4M_Version(wallpanelZoneXEnum);
            Default_Config_Version.SerialNumber = "NSNN1234" + slaveFolderName;
            config_file_list.Add(version_file_list[0]);
            try
            {
                using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + version_file_list[0]))
                {
                    string retStr = JsonConvert.SerializeObject(Default_Config_Version);
                    sw.Write(retStr);
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                retMsg = "ERROR: " + e.Message.ToString();
                return retMsg;
            }

            return retMsg;
        }

        /// <summary>
        /// WP4M_EU variant of the nine-file flow with WP4M_EU getters.
        /// </summary>
        public static string Helper_GenerateDefaultWP4M_EUConfigurationFiles(string slaveFolderName, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            string retMsg = string.Empty;

            //Process slave folder
            List<string> config_file_list = new List<string>();
            string[] btn_file_list = new string[4] { "btn1.json", "btn2.json", "btn3.json", "btn4.json" };
            string[] led_file_list = new string[4] { "led1.json", "led2.json", "led3.json", "led4.json" };
            string[] version_file_list = new string[1] { "version.json" };
            string SlaveRootFolder = Path.Combine(Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + slaveFolderName));

            /*
             * Create Directory before performing writes as write without targeted folder will throw exception
             */
            try
            {
                Directory.CreateDirectory(SlaveRootFolder);
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to create directory. Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                retMsg = "ERROR: " + ex.Message.ToString();
                return retMsg;
            }


            for (int i = 0; i < btn_file_list.Length; i++)
            {
                config_file_list.Add(btn_file_list[i]);
                Config_Button Config_Button = Helper_GenerateDefaultButtonXConfig(i);
                // WP4M_EU button default for this index and zone.
                Config_Button = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4M_EU_ButtonX(i, wallpanelZoneXEnum);
                try
                {
                    using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + btn_file_list[i]))
                    {
                        JObject jObject = JObject.FromObject(Config_Button);
                        JObject jobj = (JObject)jObject["Btn"];
                        jobj.Remove("Zones");
                        jobj.Remove("Chime");
                        jobj.Remove("Filename");
                        string retStr = jObject.ToString(Newtonsoft.Json.Formatting.None);
                        sw.Write(retStr);
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    retMsg = "ERROR: " + e.Message.ToString();
                    return retMsg;
                }
            }

            for (int i = 0; i < led_file_list.Length; i++)
            {
                config_file_list.Add(led_file_list[i]);
                Config_Led Config_Led = Helper_GenerateDefaultLedXConfig(i);
                // WP4M_EU LED default for this index and zone.
                Config_Led = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4M_EU_LedX(i, wallpanelZoneXEnum);
                try
                {
                    using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + led_file_list[i]))
                    {
                        string retStr = JsonConvert.SerializeObject(Config_Led);
                        sw.Write(retStr);
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    retMsg = "ERROR: " + e.Message.ToString();
                    return retMsg;
                }
            }

            // The WP4M_EU version default is written with the folder-derived serial.
            Config_Version Default_Config_Version = Helper_GenerateDefaultVersionConfig(RemoteControlEnumType.WP4M_EU, wallpanelZoneXEnum);
            Default_Config_Version = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4M_EU_Version(wallpanelZoneXEnum);
            Default_Config_Version.SerialNumber = "NSNN1234" + slaveFolderName;
            config_file_list.Add(version_file_list[0]);
            try
            {
                using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + version_file_list[0]))
                {
                    string retStr = JsonConvert.SerializeObject(Default_Config_Version);
                    sw.Write(retStr);
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                retMsg = "ERROR: " + e.Message.ToString();
                return retMsg;
            }

            return retMsg;
        }

        /// <summary>
        /// Same 13-file layout and name routing as the WP4R generator, drawing button, LED and
        /// encoder defaults from the shared WP4R_EU/WPVOL_EU getters; only the version getter is
        /// model-specific.
        /// </summary>
        public static string Helper_GenerateDefaultWP4R_EUConfigurationFiles(string slaveFolderName, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            string retMsg = string.Empty;

            //Process slave folder
            List<string> config_file_list = new List<string>();
            string[] btn_file_list = new string[5] { "btn1.json", "btn2.json", "btn3.json", "btn4.json", "btnenc.json" };
            string[] enc_file_list = new string[1] { "enc.json" };
            string[] led_file_list = new string[6] { "led1.json", "led2.json", "led3.json", "led4.json", "led_mute.json", "led_bg.json" };
            string[] version_file_list = new string[1] { "version.json" };
            // Path built with Path.Combine and a "slaves\\" + name segment.
            string SlaveRootFolder = Path.Combine(Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves\\" + slaveFolderName));

            /*
             * Create Directory before performing writes as write without targeted folder will throw exception
             */
            try
            {
                Directory.CreateDirectory(SlaveRootFolder);
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to create directory. Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                retMsg = "ERROR: " + ex.Message.ToString();
                return retMsg;
            }


            for (int i = 0; i < btn_file_list.Length; i++)
            {
                config_file_list.Add(btn_file_list[i]);
                Config_Button Config_Button = Helper_GenerateDefaultButtonXConfig(i);
                // btnenc.json, position 4, is the only button routed to the encoder-button getter.
                if (btn_file_list[i] == "btnenc.json")
                {
                    // The EU encoder-button default receives index 4.
                    Config_Button = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_ButtonEncoder(i, wallpanelZoneXEnum);
                }
                else
                {
                    Config_Button = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_ButtonX(i, wallpanelZoneXEnum);
                }
                try
                {
                    using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + btn_file_list[i]))
                    {
                        JObject jObject = JObject.FromObject(Config_Button);
                        JObject jobj = (JObject)jObject["Btn"];
                        jobj.Remove("Zones");
                        jobj.Remove("Chime");
                        jobj.Remove("Filename");
                        string retStr = jObject.ToString(Newtonsoft.Json.Formatting.None);
                        sw.Write(retStr);
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    retMsg = "ERROR: " + e.Message.ToString();
                    return retMsg;
                }
            }

            for (int i = 0; i < led_file_list.Length; i++)
            {
                config_file_list.Add(led_file_list[i]);
                Config_Led Config_Led = Helper_GenerateDefaultLedXConfig(i);
                // led_mute.json (index 4) and led_bg.json (index 5) get their EU getters, and the
                // numbered LEDs use the EU numbered getter.
                if (led_file_list[i] == "led_mute.json")
                {
                    Config_Led = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_LedMuteX(i, wallpanelZoneXEnum);
                }
                else if (led_file_list[i] == "led_bg.json")
                {
                    Config_Led = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_LedBackgroundX(i, wallpanelZoneXEnum);
                }
                else
                {
                    Config_Led = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_LedX(i, wallpanelZoneXEnum);
                }
                try
                {
                    using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + led_file_list[i]))
                    {
                        string retStr = JsonConvert.SerializeObject(Config_Led);
                        sw.Write(retStr);
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    retMsg = "ERROR: " + e.Message.ToString();
                    return retMsg;
                }
            }

            config_file_list.Add(enc_file_list[0]);
            Config_Encoder Config_Encoder = Helper_GenerateDefaultEncoderXConfig(0);
            // The shared EU encoder default takes only the zone.
            Config_Encoder = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_EncoderX(wallpanelZoneXEnum);
            try
            {
                using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + enc_file_list[0]))
                {
                    string retStr = JsonConvert.SerializeObject(Config_Encoder);
                    sw.Write(retStr);
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                retMsg = "ERROR: " + e.Message.ToString();
                return retMsg;
            }

            // The WP4R_EU version default is written with the folder-derived serial.
            Config_Version Default_Config_Version = Helper_GenerateDefaultVersionConfig(RemoteControlEnumType.WP4R_EU, wallpanelZoneXEnum);
            Default_Config_Version = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4R_EU_Version(wallpanelZoneXEnum);
            Default_Config_Version.SerialNumber = "NSNN1234" + slaveFolderName;
            config_file_list.Add(version_file_list[0]);
            try
            {
                using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + version_file_list[0]))
                {
                    string retStr = JsonConvert.SerializeObject(Default_Config_Version);
                    sw.Write(retStr);
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                retMsg = "ERROR: " + e.Message.ToString();
                return retMsg;
            }

            return retMsg;
        }
        /// <summary>
        /// WPVOL_EU twin of the WP4R_EU generator: the same shared EU getters for buttons, LEDs and
        /// encoder, a WPVOL_EU version default, and messages prefixed "ERROR :".
        /// </summary>
        public static string Helper_GenerateDefaultWPVOL_EUConfigurationFiles(string slaveFolderName, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            string retMsg = string.Empty;

            //Process slave folder
            List<string> config_file_list = new List<string>();
            string[] btn_file_list = new string[5] { "btn1.json", "btn2.json", "btn3.json", "btn4.json", "btnenc.json" };
            string[] enc_file_list = new string[1] { "enc.json" };
            string[] led_file_list = new string[6] { "led1.json", "led2.json", "led3.json", "led4.json", "led_mute.json", "led_bg.json" };
            string[] version_file_list = new string[1] { "version.json" };
            string SlaveRootFolder = Path.Combine(Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves\\" + slaveFolderName));

            /*
             * Create Directory before performing writes as write without targeted folder will throw exception
             */
            try
            {
                Directory.CreateDirectory(SlaveRootFolder);
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to create directory. Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                retMsg = "ERROR: " + ex.Message.ToString();
                return retMsg;
            }


            for (int i = 0; i < btn_file_list.Length; i++)
            {
                config_file_list.Add(btn_file_list[i]);
                Config_Button Config_Button = Helper_GenerateDefaultButtonXConfig(i);
                // Encoder-button routing by file name, as in the WP4R_EU generator.
                if (btn_file_list[i] == "btnenc.json")
                {
                    Config_Button = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_ButtonEncoder(i, wallpanelZoneXEnum);
                }
                else
                {
                    Config_Button = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_ButtonX(i, wallpanelZoneXEnum);
                }
                try
                {
                    using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + btn_file_list[i]))
                    {
                        JObject jObject = JObject.FromObject(Config_Button);
                        JObject jobj = (JObject)jObject["Btn"];
                        jobj.Remove("Zones");
                        jobj.Remove("Chime");
                        jobj.Remove("Filename");
                        string retStr = jObject.ToString(Newtonsoft.Json.Formatting.None);
                        sw.Write(retStr);
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    retMsg = "ERROR :" + e.Message.ToString();
                    return retMsg;
                }
            }

            for (int i = 0; i < led_file_list.Length; i++)
            {
                config_file_list.Add(led_file_list[i]);
                Config_Led Config_Led = Helper_GenerateDefaultLedXConfig(i);
                // Mute and background LEDs are routed by name; the rest use the numbered EU
                // getter.
                if (led_file_list[i] == "led_mute.json")
                {
                    Config_Led = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_LedMuteX(i, wallpanelZoneXEnum);
                }
                else if (led_file_list[i] == "led_bg.json")
                {
                    Config_Led = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_LedBackgroundX(i, wallpanelZoneXEnum);
                }
                else
                {
                    Config_Led = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_LedX(i, wallpanelZoneXEnum);
                }
                try
                {
                    using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + led_file_list[i]))
                    {
                        string retStr = JsonConvert.SerializeObject(Config_Led);
                        sw.Write(retStr);
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    retMsg = "ERROR :" + e.Message.ToString();
                    return retMsg;
                }
            }

            config_file_list.Add(enc_file_list[0]);
            Config_Encoder Config_Encoder = Helper_GenerateDefaultEncoderXConfig(0);
            // One encoder file for the panel, built from the zone only.
            Config_Encoder = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_EncoderX(wallpanelZoneXEnum);
            try
            {
                using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + enc_file_list[0]))
                {
                    string retStr = JsonConvert.SerializeObject(Config_Encoder);
                    sw.Write(retStr);
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                retMsg = "ERROR :" + e.Message.ToString();
                return retMsg;
            }

            // The WPVOL_EU version default is written with the folder-derived serial.
            Config_Version Default_Config_Version = Helper_GenerateDefaultVersionConfig(RemoteControlEnumType.WPVOL_EU, wallpanelZoneXEnum);
            Default_Config_Version = Helper_AccessoryDefaultConfig.Helper_Z624GetDefaultConfig_WPVOL_EU_Version(wallpanelZoneXEnum);
            Default_Config_Version.SerialNumber = "NSNN1234" + slaveFolderName;
            config_file_list.Add(version_file_list[0]);
            try
            {
                using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + version_file_list[0]))
                {
                    string retStr = JsonConvert.SerializeObject(Default_Config_Version);
                    sw.Write(retStr);
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                retMsg = "ERROR :" + e.Message.ToString();
                return retMsg;
            }

            return retMsg;
        }

        /// <summary>
        /// Same two-file output as the WPBT generator; bt.cfg differs only in the device line of
        /// its header, and version.json carries the WPBT_EU names and placeholder from the generic
        /// builder before the serial is overwritten.
        /// </summary>
        public static string Helper_GenerateDefaultWPBT_EUConfigurationFiles(string slaveFolderName, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            string retMsg = string.Empty;

            //Process slave folder
            List<string> config_file_list = new List<string>();
            string[] version_file_list = new string[1] { "version.json" };
            string SlaveRootFolder = Path.Combine(Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves\\" + slaveFolderName));

            /*
             * Create Directory before performing writes as write without targeted folder will throw exception
             */
            try
            {
                Directory.CreateDirectory(SlaveRootFolder);
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to create directory. Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                retMsg = "ERROR: " + ex.Message.ToString();
                return retMsg;
            }

            try
            {
                config_file_list.Add("bt.cfg");
                using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\bt.cfg"))
                {
                    sw.WriteLine("# This is a configuration file for a Northwind Audio product");
                    // The device line names WPBT_EU; the settings below match the WPBT file line
                    // for line.
                    sw.WriteLine("# Device: WPBT_EU");
                    // Assembly version, date and time are stamped at generation, as for WPBT.
                    sw.WriteLine("# Software: PelteNia V" + Assembly.GetExecutingAssembly().GetName().Version.ToString());
                    sw.WriteLine("# Date:   " + DateTime.Now.ToLongDateString());
                    sw.WriteLine("# Time:   " + DateTime.Now.ToLongTimeString());
                    sw.WriteLine("#----------------------------------------------------------------------------------------");
                    sw.WriteLine("# WARNING: Modifying this configuration incorrectly could prevent the device working");
                    sw.WriteLine("CONFIG_VERSION=" + ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.Bluetooth_Config.CONFIG_VERSION.ToString().ToUpper());
                    sw.WriteLine("BT_ENABLED=TRUE");
                    sw.WriteLine("BT_NAME=\"" + "WPBT-" + "\"");
                    sw.WriteLine("PIN_ENABLED=TRUE");
                    sw.WriteLine("PIN=2626");
                    sw.WriteLine("PHONE_ENABLED=TRUE");
                    sw.WriteLine("PAIRING_TIMEOUT_ENABLED=TRUE");
                    sw.WriteLine("TIMEOUT_PERIOD=60");
                    sw.WriteLine("PAIRING_MODE=7");
                    sw.WriteLine("STEREO_ENABLED=FALSE");
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                retMsg = "ERROR :" + e.Message.ToString();
                return retMsg;
            }

            // Generic builder again, so DeviceName and ModelName are "WPBT_EU".
            Config_Version Default_Config_Version = Helper_GenerateDefaultVersionConfig(RemoteControlEnumType.WPBT_EU, wallpanelZoneXEnum);
            Default_Config_Version.SerialNumber = "NSNN1234" + slaveFolderName;
            config_file_list.Add(version_file_list[0]);
            try
            {
                using (StreamWriter sw = new StreamWriter(SlaveRootFolder + "\\" + version_file_list[0]))
                {
                    string retStr = JsonConvert.SerializeObject(Default_Config_Version);
                    sw.Write(retStr);
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                retMsg = "ERROR :" + e.Message.ToString();
                return retMsg;
            }

            return retMsg;
        }

        /// <summary>
        /// Builds a blank button entry. BtnNum and the file name are one-based from the zero-based
        /// index: index 3 gives BtnNum 4 and "btn4.json". The button starts unused, with no repeat
        /// and one empty command.
        /// </summary>
        public static Config_Button Helper_GenerateDefaultButtonXConfig(int buttonIndex)
        {
            Config_Button Config_Button = new Config_Button();

            Config_Button.Btn = new Config_ButtonX();
            // One-based numbering: the caller's index 0 becomes button 1.
            Config_Button.Btn.BtnNum = buttonIndex + 1;
            Config_Button.Btn.Used = false;
            Config_Button.Btn.Repeat = false;
            Config_Button.Btn.RepeatDelay = 0;
            // Command must already be a list when Config_ButtonX is constructed, because the code
            // adds to it directly; the single entry is an empty string.
            Config_Button.Btn.Command.Add("");
            Config_Button.Btn.Zones = 0; //0b0000
            // Chime takes the value of Zones, which is 0 at this point.
            Config_Button.Btn.Chime = Config_Button.Btn.Zones; //0b000000;
            Config_Button.Btn.Priority = 0; //0b0000;
            // The file name follows the same one-based number, matching the btnN.json names the
            // generators use.
            Config_Button.Btn.Filename = "btn" + (buttonIndex + 1).ToString() + ".json";

            return Config_Button;
        }

        /// <summary>
        /// Builds a blank LED entry with a one-based LedNum: index 5 gives LedNum 6.
        /// </summary>
        public static Config_Led Helper_GenerateDefaultLedXConfig(int ledIndex)
        {
            Config_Led Config_Led = new Config_Led();

            Config_Led.Led = new Config_LedX();
            // The index offset matches the one used for buttons.
            Config_Led.Led.LedNum = ledIndex + 1;
            // LEDs start with StatusUsed true but empty process and request strings.
            Config_Led.Led.StatusUsed = true;
            Config_Led.Led.StatusProcess = "";
            Config_Led.Led.StatusRequest = "";

            return Config_Led;
        }

        /// <summary>
        /// Builds an encoder entry that is marked used but has empty left and right commands; the
        /// encoderIndex argument does not affect the result.
        /// </summary>
        public static Config_Encoder Helper_GenerateDefaultEncoderXConfig(int encoderIndex)
        {
            Config_Encoder Config_Encoder = new Config_Encoder();
            Config_Encoder.Encoder = new Config_EncoderX();
            // Used starts true, the opposite of the button default.
            Config_Encoder.Encoder.Used = true;
            Config_Encoder.Encoder.CommandLeft = "";
            Config_Encoder.Encoder.CommandRight = "";
            return Config_Encoder;
        }

        /// <summary>
        /// Builds the generic version record: both version counters 0, empty AppVersion and
        /// Bootloader, names taken from the enum, and a fixed placeholder serial per type that the
        /// generators replace.
        /// </summary>
        public static Config_Version Helper_GenerateDefaultVersionConfig(RemoteControlEnumType remoteControlType, WallpanelZoneXEnum wallpanelIndex)
        {
            Config_Version Config_Version = new Config_Version();
            Config_Version.AccJSONVersion = 0;
            Config_Version.ConfigVersionNumber = 0;
            Config_Version.UIVersion = Assembly.GetExecutingAssembly().GetName().Version.Major.ToString() + "." + Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString() + "." + Assembly.GetExecutingAssembly().GetName().Version.Build.ToString();
            // DeviceName and ModelName are both the enum name, e.g. "WP4S_EU".
            Config_Version.DeviceName = remoteControlType.ToString();
            Config_Version.AppVersion = "";
            Config_Version.Bootloader = "";
            Config_Version.ModelName = remoteControlType.ToString();
            // WallpanelIndex is the zone enum's name as text; the scanners later accept only A1 to
            // D4, compared case-insensitively.
            Config_Version.WallpanelIndex = wallpanelIndex.ToString();
            // Each listed type gets its own fixed placeholder serial. WP4M and WP4M_EU have no
            // case and fall to the default, which leaves the serial empty.
            switch (remoteControlType)
            {
                case RemoteControlEnumType.WP10:
                    Config_Version.SerialNumber = "NSNN1234EJA00000";
                    break;
                case RemoteControlEnumType.WP4R:
                    Config_Version.SerialNumber = "NSNN1234EHA00000";
                    break;
                case RemoteControlEnumType.WPVOL:
                    Config_Version.SerialNumber = "NSNN1234FMA00000";
                    break;
                case RemoteControlEnumType.WPBT:
                    Config_Version.SerialNumber = "NSNN1234EWA00000";
                    break;
                case RemoteControlEnumType.ZMPS:
                    Config_Version.SerialNumber = "NSNN1234EGA00000";
                    break;
                case RemoteControlEnumType.Z624PS:
                    Config_Version.SerialNumber = "NSNN1234GCA00000";
                    break;
                case RemoteControlEnumType.WP4S:
                    Config_Version.SerialNumber = "NSNN1234GTA00000";
                    break;
                case RemoteControlEnumType.WP4S_EU:
                    Config_Version.SerialNumber = "NSNN1234GRA00000";
                    break;
                case RemoteControlEnumType.WP4R_EU:
                    Config_Version.SerialNumber = "NSNN1234GJA00000";
                    break;
                case RemoteControlEnumType.WPVOL_EU:
                    Config_Version.SerialNumber = "NSNN1234GLA00000";
                    break;
                case RemoteControlEnumType.WPBT_EU:
                    Config_Version.SerialNumber = "NSNN1234GNA00000";
                    break;
                // Unknown shares the default branch, so any unlisted type yields an empty serial.
                case RemoteControlEnumType.Unknown:
                default:
                    Config_Version.SerialNumber = "";
                    break;
            }

            return Config_Version;
        }

        /// <summary>
        /// Loads one slave folder's identity from version.json, repairing that file from slave.cfg
        /// when needed, and returns the fields as WallpanelX_Properties. Any failure shows a popup
        /// and returns a freshly constructed default object, which is also what an empty folder
        /// name gets. The swap routines call it to reload properties after exchanging folder names.
        /// </summary>
        public static Repository.RepoConfig.WallpanelX_Properties Helper_GetWallpanelXPropertiesFromSlaveFolder(string slaveFolderName)
        {
            Repository.RepoConfig.WallpanelX_Properties RetProperties = new Repository.RepoConfig.WallpanelX_Properties();

            // An empty name returns the default object without touching the disk.
            if (slaveFolderName == String.Empty)
            {
                return RetProperties;
            }

            try
            {
                // Paths are roaming root, then "slaves", then the name plus a backslash and the
                // file name, e.g. …\slaves\EHAXXXA1\version.json.
                string slaveRootPath = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves");
                string versionFilePath = Path.Combine(slaveRootPath, slaveFolderName + "\\version.json");
                string slaveCfgFilePath = Path.Combine(slaveRootPath, slaveFolderName + "\\slave.cfg");

                /*
                 * Check if version.json and slave.cfg file are present in the specified folder path. Else give alert message to user to re-pair accessory.
                 */
                if (File.Exists(versionFilePath) == false && File.Exists(slaveCfgFilePath) == false)
                {
                    // Only the absence of both files counts as missing; with either one present
                    // the method goes on and builds what it can.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Version file and accessory configuration does not exist for:" + slaveFolderName + ". Please re-pair the wallpanels again.", "Error", PromptAlertWindowButtonEnum.Continue);
                    return new Repository.RepoConfig.WallpanelX_Properties();
                }

                string JSONContentStr = string.Empty;
                // A default Config_Version is kept when version.json is absent, so the branch
                // taken below then depends on that class's initial AppVersion.
                Repository.RepoConfig.Config_Version Config_Version = new Repository.RepoConfig.Config_Version();

                if (File.Exists(versionFilePath))
                {
                    // Create an instance of StreamReader to read from a file.
                    FileStream fs = new FileStream(versionFilePath, FileMode.Open, FileAccess.Read);
                    // The file is opened read-only, read whole as UTF-8 and trimmed before
                    // parsing.
                    StreamReader sr = new StreamReader(fs, Encoding.UTF8);
                    JSONContentStr = sr.ReadToEnd().Trim();
                    sr.Close();
                    fs.Close();
                    // Parsing goes through the accessory helper, so its rules for malformed JSON
                    // apply; an exception from it lands in the catch at the end.
                    Config_Version = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(JSONContentStr);
                }

                /*
                 * Update version.json if app version is blank string or "0.0.0", use data from slave.cfg to overwrite app version.
                 */
                if (Config_Version.AppVersion == "0.0.0" || Config_Version.AppVersion == "")
                {
                    // Repair path: an AppVersion of "0.0.0" or "" marks version.json as
                    // incomplete, so slave.cfg supplies the config version, firmware version,
                    // serial and position. Without slave.cfg nothing is changed or written.
                    if (File.Exists(slaveCfgFilePath))
                    {
                        // Create an instance of StreamReader to read from a file.
                        FileStream fs = new FileStream(slaveCfgFilePath, FileMode.Open, FileAccess.Read);
                        StreamReader sr = new StreamReader(fs, Encoding.UTF8);
                        JSONContentStr = sr.ReadToEnd().Trim();
                        sr.Close();
                        fs.Close();
                        Repository.RepoConfig.Config_Slave Config_Slave = new Repository.RepoConfig.Config_Slave();
                        Config_Slave = Helper_AccessoryFunctionHelpers.Helper_SlaveCfg_ConvertJSONStringToObject(JSONContentStr);
                        // The slave config's cfg_ver becomes the version record's config number.
                        Config_Version.ConfigVersionNumber = Config_Slave.cfg_ver;
                        // AppVersion is rebuilt as major.minor.build: firmware parts 1, 4 and 12
                        // give "1.4.12".
                        Config_Version.AppVersion = string.Format("{0}.{1}.{2}", Config_Slave.fw_ver_major, Config_Slave.fw_ver_minor, Config_Slave.fw_ver_build);
                        // The serial is replaced with the slave config's model field.
                        Config_Version.SerialNumber = Config_Slave.model;
                        // Bus 0 to 3 maps to letters A to D followed by the slot number, so bus 1,
                        // slot 3 gives "B3". Any other bus leaves the parsed WallpanelIndex
                        // unchanged.
                        if (Config_Slave.bus == 0)
                        {
                            Config_Version.WallpanelIndex = string.Format("A{0}", Config_Slave.slot);
                        }
                        else if (Config_Slave.bus == 1)
                        {
                            Config_Version.WallpanelIndex = string.Format("B{0}", Config_Slave.slot);
                        }
                        else if (Config_Slave.bus == 2)
                        {
                            Config_Version.WallpanelIndex = string.Format("C{0}", Config_Slave.slot);
                        }
                        else if (Config_Slave.bus == 3)
                        {
                            Config_Version.WallpanelIndex = string.Format("D{0}", Config_Slave.slot);
                        }
                        // ModelName is inferred only when it is empty, by testing the folder name
                        // for two-letter codes in this order. The first match wins, so a name
                        // containing several codes takes the earliest branch. Example: "GTAXXXA1"
                        // contains none of the earlier codes and matches "GT", giving "WP4S"; a
                        // name with no listed code leaves ModelName empty.
                        if (Config_Version.ModelName == String.Empty)
                        {
                            // These codes are the same ones the download routines use to recognise
                            // models, and the normalise routine writes matching codes, e.g. "EH"
                            // for WP4R.
                            if (slaveFolderName.Contains("EH") || slaveFolderName.Contains("FP"))
                            {
                                Config_Version.ModelName = "WP4R";
                            }
                            else if (slaveFolderName.Contains("EJ") || slaveFolderName.Contains("FN"))
                            {
                                Config_Version.ModelName = "WP10";
                            }
                            else if (slaveFolderName.Contains("FM") || slaveFolderName.Contains("FQ"))
                            {
                                Config_Version.ModelName = "WPVOL";
                            }
                            else if (slaveFolderName.Contains("EW") || slaveFolderName.Contains("FR"))
                            {
                                Config_Version.ModelName = "WPBT";
                            }
                            else if (slaveFolderName.Contains("GC"))
                            {
                                Config_Version.ModelName = "Z624PS";
                            }
                            else if (slaveFolderName.Contains("GT") || slaveFolderName.Contains("GU")) // 0-based Node Id
                            {
                                Config_Version.ModelName = "WP4S";
                            }
                            else if (slaveFolderName.Contains("GR") || slaveFolderName.Contains("GS")) // 1-based Node Id
                            {
                                Config_Version.ModelName = "WP4S_EU";
                            }
                            else if (slaveFolderName.Contains("HB") || slaveFolderName.Contains("HC")) // 0-based Node Id
                            {
                                Config_Version.ModelName = "WP4M";
                            }
                            else if (slaveFolderName.Contains("HD") || slaveFolderName.Contains("HE")) // 1-based Node Id
                            {
                                Config_Version.ModelName = "WP4M_EU";
                            }
                            else if (slaveFolderName.Contains("GJ") || slaveFolderName.Contains("GH")) // 0-based Node Id
                            {
                                Config_Version.ModelName = "WP4R_EU";
                            }
                            else if (slaveFolderName.Contains("GL") || slaveFolderName.Contains("GK")) // 1-based Node Id
                            {
                                Config_Version.ModelName = "WPVOL_EU";
                            }
                            else if (slaveFolderName.Contains("GN") || slaveFolderName.Contains("GM"))
                            {
                                Config_Version.ModelName = "WPBT_EU";
                            }
                        }

                        // version.json is rewritten with the repaired record, and created if only
                        // slave.cfg existed.
                        using (StreamWriter sw = new StreamWriter(versionFilePath))
                        {
                            string retStr = JsonConvert.SerializeObject(Config_Version);
                            sw.Write(retStr);
                            sw.Close();
                        }
                    }
                }
                else
                {
                    // With a non-empty, non-"0.0.0" AppVersion only the serial is refreshed from
                    // slave.cfg, and version.json is rewritten even when the value is unchanged.
                    if (File.Exists(slaveCfgFilePath))
                    {
                        // Create an instance of StreamReader to read from a file.
                        FileStream fs = new FileStream(slaveCfgFilePath, FileMode.Open, FileAccess.Read);
                        StreamReader sr = new StreamReader(fs, Encoding.UTF8);
                        JSONContentStr = sr.ReadToEnd().Trim();
                        sr.Close();
                        fs.Close();
                        Repository.RepoConfig.Config_Slave Config_Slave = new Repository.RepoConfig.Config_Slave();
                        Config_Slave = Helper_AccessoryFunctionHelpers.Helper_SlaveCfg_ConvertJSONStringToObject(JSONContentStr);
                        // Here the serial is the only field taken from slave.cfg; position and
                        // versions stay as parsed.
                        Config_Version.SerialNumber = Config_Slave.model;
                        using (StreamWriter sw = new StreamWriter(versionFilePath))
                        {
                            string retStr = JsonConvert.SerializeObject(Config_Version);
                            sw.Write(retStr);
                            sw.Close();
                        }
                    }
                }

                // Properties are copied field by field; WallpanelIndex is not among them, so
                // callers learn the position only through the slot they asked about.
                RetProperties.pcbid = Config_Version.pcbid;
                RetProperties.config = Config_Version.ConfigVersionNumber;
                RetProperties.name = Config_Version.DeviceName;
                RetProperties.model = Config_Version.ModelName;
                RetProperties.serial = Config_Version.SerialNumber;
                RetProperties.app = Config_Version.AppVersion;
                RetProperties.boot = Config_Version.Bootloader;
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in Helper_GetWallpanelXPropertiesFromSlaveFolder. Error is " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                return new Repository.RepoConfig.WallpanelX_Properties();
            }
            // Reached only when the try completed, with properties from the possibly rewritten
            // record.
            return RetProperties;
        }

        /// <summary>
        /// Scans every folder under the roaming slaves directory and records each folder's name in
        /// the repository slot it belongs to, preferring version.json's WallpanelIndex and falling
        /// back to slave.cfg's bus and slot. It only sets slots and never clears them, so entries
        /// left from earlier scans remain. It returns true whether or not a popup reported an
        /// error.
        /// </summary>
        public static bool Helper_ReadLocalSlaveFolderAndWriteToUI()
        {
            try
            {
                // The repository is reached through the main window, so this must run after that
                // window is set as the application's main window.
                MainWindow MainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
                string slaveRootPath = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves");
                // Creating the root first turns a fresh install into an empty scan rather than a
                // DirectoryNotFoundException.
                if (Directory.Exists(slaveRootPath) == false)
                {
                    Directory.CreateDirectory(slaveRootPath);
                }

                // GetDirectories returns paths in no guaranteed order, so when two folders claim
                // the same slot, whichever is visited later keeps it.
                string[] subdirectoryEntries = Directory.GetDirectories(slaveRootPath);
                for (int i = 0; i < subdirectoryEntries.Length; i++)
                {
                    // A trailing separator is stripped so Path.GetFileName below yields the
                    // folder's own name rather than an empty string.
                    if (subdirectoryEntries[i].EndsWith("\\") || subdirectoryEntries[i].EndsWith("/"))
                    {
                        subdirectoryEntries[i] = subdirectoryEntries[i].Substring(0, subdirectoryEntries[i].Length - 1);
                    }
                }

                foreach (string subdirectory in subdirectoryEntries)
                {
                    // The bare folder name is what the repository stores, e.g. "EHAXXXA1".
                    string SlaveFolderName = Path.GetFileName(subdirectory); // with directory name

                    // The flag records whether version.json already placed this folder, so
                    // slave.cfg is consulted only when it did not.
                    string versionFilePath = subdirectory + "\\version.json";
                    string slaveCfgFilePath = subdirectory + "\\slave.cfg";
                    // Reset for each folder so one folder's result never carries over to the next.
                    bool flagCorrectWallpanelIndexFound = false;

                    if (File.Exists(versionFilePath))
                    {
                        FileStream fs = new FileStream(versionFilePath, FileMode.Open, FileAccess.Read);
                        StreamReader sr = new StreamReader(fs, Encoding.UTF8);
                        string JSONContentStr = sr.ReadToEnd().Trim();
                        sr.Close();
                        fs.Close();
                        Repository.RepoConfig.Config_Version Config_Version = new Repository.RepoConfig.Config_Version();
                        Config_Version = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(JSONContentStr);
                        // The index is accepted case-insensitively only when it is one of A1 to
                        // D4: "c2" becomes "C2" and fills zoneC_wallpanel2, while "E1" or "A5"
                        // falls back to slave.cfg. A null WallpanelIndex throws here, and because
                        // the try wraps the whole loop, the remaining folders are then skipped.
                        if (Config_Version.WallpanelIndex.ToUpper() != "A1" &&
                            Config_Version.WallpanelIndex.ToUpper() != "A2" &&
                            Config_Version.WallpanelIndex.ToUpper() != "A3" &&
                            Config_Version.WallpanelIndex.ToUpper() != "A4" &&
                            Config_Version.WallpanelIndex.ToUpper() != "B1" &&
                            Config_Version.WallpanelIndex.ToUpper() != "B2" &&
                            Config_Version.WallpanelIndex.ToUpper() != "B3" &&
                            Config_Version.WallpanelIndex.ToUpper() != "B4" &&
                            Config_Version.WallpanelIndex.ToUpper() != "C1" &&
                            Config_Version.WallpanelIndex.ToUpper() != "C2" &&
                            Config_Version.WallpanelIndex.ToUpper() != "C3" &&
                            Config_Version.WallpanelIndex.ToUpper() != "C4" &&
                            Config_Version.WallpanelIndex.ToUpper() != "D1" &&
                            Config_Version.WallpanelIndex.ToUpper() != "D2" &&
                            Config_Version.WallpanelIndex.ToUpper() != "D3" &&
                            Config_Version.WallpanelIndex.ToUpper() != "D4")
                        {
                            flagCorrectWallpanelIndexFound = false;
                        }
                        else
                        {
                            flagCorrectWallpanelIndexFound = true;
                            // The letter picks the zone and the digit the wallpanel, so "D3" is
                            // zoneD_wallpanel3.
                            switch (Config_Version.WallpanelIndex.ToUpper())
                            {
                                case "A1":
                                    MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.configurations.slaveFolderName = SlaveFolderName;
                                    break;
                                case "A2":
                                    MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.configurations.slaveFolderName = SlaveFolderName;
                                    break;
                                case "A3":
                                    MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.configurations.slaveFolderName = SlaveFolderName;
                                    break;
                                case "A4":
                                    MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.configurations.slaveFolderName = SlaveFolderName;
                                    break;
                                case "B1":
                                    MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.configurations.slaveFolderName = SlaveFolderName;
                                    break;
                                case "B2":
                                    MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.configurations.slaveFolderName = SlaveFolderName;
                                    break;
                                case "B3":
                                    MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.configurations.slaveFolderName = SlaveFolderName;
                                    break;
                                case "B4":
                                    MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.configurations.slaveFolderName = SlaveFolderName;
                                    break;
                                case "C1":
                                    MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.configurations.slaveFolderName = SlaveFolderName;
                                    break;
                                case "C2":
                                    MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.configurations.slaveFolderName = SlaveFolderName;
                                    break;
                                case "C3":
                                    MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.configurations.slaveFolderName = SlaveFolderName;
                                    break;
                                case "C4":
                                    MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.configurations.slaveFolderName = SlaveFolderName;
                                    break;
                                case "D1":
                                    MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.configurations.slaveFolderName = SlaveFolderName;
                                    break;
                                case "D2":
                                    MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.configurations.slaveFolderName = SlaveFolderName;
                                    break;
                                case "D3":
                                    MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.configurations.slaveFolderName = SlaveFolderName;
                                    break;
                                case "D4":
                                    MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.configurations.slaveFolderName = SlaveFolderName;
                                    break;
                                // Unreachable in practice, since the check above admits only the
                                // sixteen listed labels.
                                default:
                                    break;
                            }
                        }
                    }
                    // Fallback when version.json is missing or its index is not A1 to D4: bus 0 to
                    // 3 selects zone A to D and slot 1 to 4 the wallpanel, so bus 3, slot 2 goes
                    // to zoneD_wallpanel2. Any other bus or slot, including slot 0, leaves the
                    // folder unassigned.
                    if (File.Exists(slaveCfgFilePath) && !flagCorrectWallpanelIndexFound)
                    {
                        FileStream fs = new FileStream(slaveCfgFilePath, FileMode.Open, FileAccess.Read);
                        StreamReader sr = new StreamReader(fs, Encoding.UTF8);
                        string JSONContentStr = sr.ReadToEnd().Trim();
                        sr.Close();
                        fs.Close();
                        Repository.RepoConfig.Config_Slave Config_Slave = new Repository.RepoConfig.Config_Slave();
                        Config_Slave = Helper_AccessoryFunctionHelpers.Helper_SlaveCfg_ConvertJSONStringToObject(JSONContentStr);
                        // Slots outside 1 to 4 are ignored here; the allocation routine below is
                        // the one that handles slot 0 or less.
                        if (Config_Slave.bus == 0)
                        {
                            if (Config_Slave.slot == 1)
                            {
                                MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.configurations.slaveFolderName = SlaveFolderName;
                            }
                            else if (Config_Slave.slot == 2)
                            {
                                MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.configurations.slaveFolderName = SlaveFolderName;
                            }
                            else if (Config_Slave.slot == 3)
                            {
                                MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.configurations.slaveFolderName = SlaveFolderName;
                            }
                            else if (Config_Slave.slot == 4)
                            {
                                MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.configurations.slaveFolderName = SlaveFolderName;
                            }
                        }
                        else if (Config_Slave.bus == 1)
                        {
                            if (Config_Slave.slot == 1)
                            {
                                MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.configurations.slaveFolderName = SlaveFolderName;
                            }
                            else if (Config_Slave.slot == 2)
                            {
                                MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.configurations.slaveFolderName = SlaveFolderName;
                            }
                            else if (Config_Slave.slot == 3)
                            {
                                MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.configurations.slaveFolderName = SlaveFolderName;
                            }
                            else if (Config_Slave.slot == 4)
                            {
                                MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.configurations.slaveFolderName = SlaveFolderName;
                            }
                        }
                        else if (Config_Slave.bus == 2)
                        {
                            if (Config_Slave.slot == 1)
                            {
                                MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.configurations.slaveFolderName = SlaveFolderName;
                            }
                            else if (Config_Slave.slot == 2)
                            {
                                MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.configurations.slaveFolderName = SlaveFolderName;
                            }
                            else if (Config_Slave.slot == 3)
                            {
                                MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.configurations.slaveFolderName = SlaveFolderName;
                            }
                            else if (Config_Slave.slot == 4)
                            {
                                MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.configurations.slaveFolderName = SlaveFolderName;
                            }
                        }
                        else if (Config_Slave.bus == 3)
                        {
                            if (Config_Slave.slot == 1)
                            {
                                MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.configurations.slaveFolderName = SlaveFolderName;
                            }
                            else if (Config_Slave.slot == 2)
                            {
                                MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.configurations.slaveFolderName = SlaveFolderName;
                            }
                            else if (Config_Slave.slot == 3)
                            {
                                MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.configurations.slaveFolderName = SlaveFolderName;
                            }
                            else if (Config_Slave.slot == 4)
                            {
                                MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.configurations.slaveFolderName = SlaveFolderName;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // One popup covers any failure in the scan; slots assigned before the exception
                // stay set.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Something went wrong when reading slave folder and write to UI. Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
            }
            // Always true, including after the catch ran.
            return true;
        }

        /// <summary>
        /// Second scan for folders that version.json could not place. For slave.cfg entries whose
        /// slot is zero or negative it picks a free slot on that cfg's bus by address code, records
        /// the folder there and writes the chosen slot back into slave.cfg. Folders with a valid
        /// index are skipped, and cfg entries with a positive slot are left untouched.
        /// </summary>
        public static bool Helper_ReadLocalSlaveFolderAndTryToAllocateSlotNumberIfSlotNumberIsInvalidAndWriteToUI()
        {
            try
            {
                MainWindow MainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
                string slaveRootPath = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves");
                if (Directory.Exists(slaveRootPath) == false)
                {
                    Directory.CreateDirectory(slaveRootPath);
                }

                string[] subdirectoryEntries = Directory.GetDirectories(slaveRootPath);
                for (int i = 0; i < subdirectoryEntries.Length; i++)
                {
                    if (subdirectoryEntries[i].EndsWith("\\") || subdirectoryEntries[i].EndsWith("/"))
                    {
                        subdirectoryEntries[i] = subdirectoryEntries[i].Substring(0, subdirectoryEntries[i].Length - 1);
                    }
                }

                // Loop through subdirectories
                foreach (string subdirectory in subdirectoryEntries)
                {
                    string SlaveFolderName = Path.GetFileName(subdirectory); // with directory name

                    string versionFilePath = subdirectory + "\\version.json";
                    string slaveCfgFilePath = subdirectory + "\\slave.cfg";
                    bool flagCorrectWallpanelIndexFound = false;

                    // The same A1 to D4 test as in the plain scan decides whether this folder
                    // needs allocation.
                    if (File.Exists(versionFilePath))
                    {
                        FileStream fs = new FileStream(versionFilePath, FileMode.Open, FileAccess.Read);
                        StreamReader sr = new StreamReader(fs, Encoding.UTF8);
                        string JSONContentStr = sr.ReadToEnd().Trim();
                        sr.Close();
                        fs.Close();
                        Repository.RepoConfig.Config_Version Config_Version = new Repository.RepoConfig.Config_Version();
                        Config_Version = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(JSONContentStr);
                        if (Config_Version.WallpanelIndex.ToUpper() != "A1" &&
                            Config_Version.WallpanelIndex.ToUpper() != "A2" &&
                            Config_Version.WallpanelIndex.ToUpper() != "A3" &&
                            Config_Version.WallpanelIndex.ToUpper() != "A4" &&
                            Config_Version.WallpanelIndex.ToUpper() != "B1" &&
                            Config_Version.WallpanelIndex.ToUpper() != "B2" &&
                            Config_Version.WallpanelIndex.ToUpper() != "B3" &&
                            Config_Version.WallpanelIndex.ToUpper() != "B4" &&
                            Config_Version.WallpanelIndex.ToUpper() != "C1" &&
                            Config_Version.WallpanelIndex.ToUpper() != "C2" &&
                            Config_Version.WallpanelIndex.ToUpper() != "C3" &&
                            Config_Version.WallpanelIndex.ToUpper() != "C4" &&
                            Config_Version.WallpanelIndex.ToUpper() != "D1" &&
                            Config_Version.WallpanelIndex.ToUpper() != "D2" &&
                            Config_Version.WallpanelIndex.ToUpper() != "D3" &&
                            Config_Version.WallpanelIndex.ToUpper() != "D4")
                        {
                            flagCorrectWallpanelIndexFound = false;
                        }
                        else
                        {
                            flagCorrectWallpanelIndexFound = true;
                            // A valid index needs no allocation, so the rest of the loop body,
                            // including the slave.cfg step, is skipped for this folder.
                            continue;
                        }
                    }
                    // Reached for folders without version.json or with an index outside A1 to D4.
                    if (File.Exists(slaveCfgFilePath) && !flagCorrectWallpanelIndexFound)
                    {
                        FileStream fs = new FileStream(slaveCfgFilePath, FileMode.Open, FileAccess.Read);
                        StreamReader sr = new StreamReader(fs, Encoding.UTF8);
                        string JSONContentStr = sr.ReadToEnd().Trim();
                        sr.Close();
                        fs.Close();
                        Repository.RepoConfig.Config_Slave Config_Slave = new Repository.RepoConfig.Config_Slave();
                        Config_Slave = Helper_AccessoryFunctionHelpers.Helper_SlaveCfg_ConvertJSONStringToObject(JSONContentStr);
                        // Only a slot of 0 or less triggers allocation; slots 1 to 4 pass through
                        // unchanged and the file is not rewritten.
                        if (Config_Slave.slot <= 0)
                        {
                            // Bus 0 is zone A; the blocks for buses 1 to 3 repeat this logic for
                            // zones B to D.
                            if (Config_Slave.bus == 0)
                            {
                                // A slot is free when its folder name is exactly the empty string.
                                // The flags are read per folder, so a slot taken by an earlier
                                // folder in this same pass already counts as occupied.
                                bool flagEmptySlot1 = MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.configurations.slaveFolderName == string.Empty;
                                bool flagEmptySlot2 = MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.configurations.slaveFolderName == string.Empty;
                                bool flagEmptySlot3 = MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.configurations.slaveFolderName == string.Empty;
                                bool flagEmptySlot4 = MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.configurations.slaveFolderName == string.Empty;

                                // Standard 3-slot
                                if (Config_Slave.address.Contains("FN") || Config_Slave.address.Contains("EJ") || Config_Slave.address.Contains("FP")
                                    || Config_Slave.address.Contains("EH") || Config_Slave.address.Contains("FQ") || Config_Slave.address.Contains("FM")
                                    || Config_Slave.address.Contains("GU") || Config_Slave.address.Contains("GT") || Config_Slave.address.Contains("GS")
                                    || Config_Slave.address.Contains("GR") || Config_Slave.address.Contains("GH") || Config_Slave.address.Contains("GJ")
                                    || Config_Slave.address.Contains("GK") || Config_Slave.address.Contains("GL")
                                    || Config_Slave.address.Contains("HB") || Config_Slave.address.Contains("HC") || Config_Slave.address.Contains("HD") || Config_Slave.address.Contains("HE"))
                                {
                                    // Give highest priority on slot 1 then slot 2
                                    if (flagEmptySlot1)
                                    {
                                        // The standard group fills slot 1 first, then slot 2.
                                        // Example: with A1 taken and A2 free, an address
                                        // containing "HB" lands in A2 and the cfg's slot becomes
                                        // 2.
                                        MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.configurations.slaveFolderName = SlaveFolderName;
                                        // Console output is only a trace; Config_Slave.slot is
                                        // what persists, through the write after the bus branches.
                                        Console.WriteLine("Allocated " + Config_Slave.model + " to slot A1.");
                                        Config_Slave.slot = 1;
                                    }
                                    else if (flagEmptySlot2)
                                    {
                                        MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.configurations.slaveFolderName = SlaveFolderName;
                                        Console.WriteLine("Allocated " + Config_Slave.model + " to slot A2.");
                                        Config_Slave.slot = 2;
                                    }
                                    else
                                    {
                                        // With no free slot the cfg keeps its old slot value, and
                                        // it is still rewritten below with that value.
                                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to allocate slot for wallpanel: " + Config_Slave.model + " due to no slot available. Please check maximum wallpanel connection limit.", "Error", PromptAlertWindowButtonEnum.Continue);
                                    }
                                }
                                // Double-height gang-box
                                else if (Config_Slave.address.Contains("FR") || Config_Slave.address.Contains("EW") || Config_Slave.address.Contains("GM") || Config_Slave.address.Contains("GN"))
                                {
                                    // The double-height group (FR, EW, GM, GN) takes slot 4 first
                                    // and then 3, the reverse of the standard order.
                                    if (flagEmptySlot4)
                                    {
                                        MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.configurations.slaveFolderName = SlaveFolderName;
                                        Console.WriteLine("Allocated " + Config_Slave.model + " to slot A4.");
                                        Config_Slave.slot = 4;
                                    }
                                    else if (flagEmptySlot3)
                                    {
                                        MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.configurations.slaveFolderName = SlaveFolderName;
                                        Console.WriteLine("Allocated " + Config_Slave.model + " to slot A3.");
                                        Config_Slave.slot = 3;
                                    }
                                    else
                                    {
                                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to allocate slot for wallpanel: " + Config_Slave.model + " due to no slot available. Please check maximum wallpanel connection limit.", "Error", PromptAlertWindowButtonEnum.Continue);
                                    }
                                }
                                // One-height
                                else if (Config_Slave.address.Contains("GC"))
                                {
                                    // GC addresses may only take slot 3; when it is taken the
                                    // panel is reported, not placed elsewhere. An address that
                                    // matches none of the three groups gets no slot and no popup.
                                    if (flagEmptySlot3)
                                    {
                                        MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.configurations.slaveFolderName = SlaveFolderName;
                                        Console.WriteLine("Allocated " + Config_Slave.model + " to slot A3.");
                                        Config_Slave.slot = 3;
                                    }
                                    else
                                    {
                                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to allocate slot for wallpanel: " + Config_Slave.model + " due to no slot available. Please check maximum wallpanel connection limit.", "Error", PromptAlertWindowButtonEnum.Continue);
                                    }
                                }
                            } // bus 0
                            else if (Config_Slave.bus == 1)
                            {
                                // Zone B copy of the bus 0 logic, with zoneB slots and B labels in
                                // the trace lines.
                                bool flagEmptySlot1 = MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.configurations.slaveFolderName == string.Empty;
                                bool flagEmptySlot2 = MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.configurations.slaveFolderName == string.Empty;
                                bool flagEmptySlot3 = MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.configurations.slaveFolderName == string.Empty;
                                bool flagEmptySlot4 = MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.configurations.slaveFolderName == string.Empty;

                                // Standard 3-slot
                                if (Config_Slave.address.Contains("FN") || Config_Slave.address.Contains("EJ") || Config_Slave.address.Contains("FP")
                                    || Config_Slave.address.Contains("EH") || Config_Slave.address.Contains("FQ") || Config_Slave.address.Contains("FM")
                                    || Config_Slave.address.Contains("GU") || Config_Slave.address.Contains("GT") || Config_Slave.address.Contains("GS")
                                    || Config_Slave.address.Contains("GR") || Config_Slave.address.Contains("GH") || Config_Slave.address.Contains("GJ")
                                    || Config_Slave.address.Contains("GK") || Config_Slave.address.Contains("GL")
                                    || Config_Slave.address.Contains("HB") || Config_Slave.address.Contains("HC") || Config_Slave.address.Contains("HD") || Config_Slave.address.Contains("HE"))
                                {
                                    // Give highest priority on slot 1 then slot 2
                                    if (flagEmptySlot1)
                                    {
                                        MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.configurations.slaveFolderName = SlaveFolderName;
                                        Console.WriteLine("Allocated " + Config_Slave.model + " to slot B1.");
                                        Config_Slave.slot = 1;
                                    }
                                    else if (flagEmptySlot2)
                                    {
                                        MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.configurations.slaveFolderName = SlaveFolderName;
                                        Console.WriteLine("Allocated " + Config_Slave.model + " to slot B2.");
                                        Config_Slave.slot = 2;
                                    }
                                    else
                                    {
                                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to allocate slot for wallpanel: " + Config_Slave.model + " due to no slot available. Please check maximum wallpanel connection limit.", "Error", PromptAlertWindowButtonEnum.Continue);
                                    }
                                }
                                // Double-height gang-box
                                else if (Config_Slave.address.Contains("FR") || Config_Slave.address.Contains("EW") || Config_Slave.address.Contains("GM") || Config_Slave.address.Contains("GN"))
                                {
                                    if (flagEmptySlot4)
                                    {
                                        MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.configurations.slaveFolderName = SlaveFolderName;
                                        Console.WriteLine("Allocated " + Config_Slave.model + " to slot B4.");
                                        Config_Slave.slot = 4;
                                    }
                                    else if (flagEmptySlot3)
                                    {
                                        MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.configurations.slaveFolderName = SlaveFolderName;
                                        Console.WriteLine("Allocated " + Config_Slave.model + " to slot B3.");
                                        Config_Slave.slot = 3;
                                    }
                                    else
                                    {
                                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to allocate slot for wallpanel: " + Config_Slave.model + " due to no slot available. Please check maximum wallpanel connection limit.", "Error", PromptAlertWindowButtonEnum.Continue);
                                    }
                                }
                                // One-height
                                else if (Config_Slave.address.Contains("GC"))
                                {
                                    if (flagEmptySlot3)
                                    {
                                        MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.configurations.slaveFolderName = SlaveFolderName;
                                        Console.WriteLine("Allocated " + Config_Slave.model + " to slot B3.");
                                        Config_Slave.slot = 3;
                                    }
                                    else
                                    {
                                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to allocate slot for wallpanel: " + Config_Slave.model + " due to no slot available. Please check maximum wallpanel connection limit.", "Error", PromptAlertWindowButtonEnum.Continue);
                                    }
                                }
                            } // bus 1
                            else if (Config_Slave.bus == 2)
                            {
                                // Zone C copy of the bus 0 logic.
                                bool flagEmptySlot1 = MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.configurations.slaveFolderName == string.Empty;
                                bool flagEmptySlot2 = MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.configurations.slaveFolderName == string.Empty;
                                bool flagEmptySlot3 = MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.configurations.slaveFolderName == string.Empty;
                                bool flagEmptySlot4 = MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.configurations.slaveFolderName == string.Empty;

                                // Standard 3-slot
                                if (Config_Slave.address.Contains("FN") || Config_Slave.address.Contains("EJ") || Config_Slave.address.Contains("FP")
                                    || Config_Slave.address.Contains("EH") || Config_Slave.address.Contains("FQ") || Config_Slave.address.Contains("FM")
                                    || Config_Slave.address.Contains("GU") || Config_Slave.address.Contains("GT") || Config_Slave.address.Contains("GS")
                                    || Config_Slave.address.Contains("GR") || Config_Slave.address.Contains("GH") || Config_Slave.address.Contains("GJ")
                                    || Config_Slave.address.Contains("GK") || Config_Slave.address.Contains("GL")
                                    || Config_Slave.address.Contains("HB") || Config_Slave.address.Contains("HC") || Config_Slave.address.Contains("HD") || Config_Slave.address.Contains("HE"))
                                {
                                    // Give highest priority on slot 1 then slot 2
                                    if (flagEmptySlot1)
                                    {
                                        MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.configurations.slaveFolderName = SlaveFolderName;
                                        Console.WriteLine("Allocated " + Config_Slave.model + " to slot C1.");
                                        Config_Slave.slot = 1;
                                    }
                                    else if (flagEmptySlot2)
                                    {
                                        MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.configurations.slaveFolderName = SlaveFolderName;
                                        Console.WriteLine("Allocated " + Config_Slave.model + " to slot C2.");
                                        Config_Slave.slot = 2;
                                    }
                                    else
                                    {
                                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to allocate slot for wallpanel: " + Config_Slave.model + " due to no slot available. Please check maximum wallpanel connection limit.", "Error", PromptAlertWindowButtonEnum.Continue);
                                    }
                                }
                                // Double-height gang-box
                                else if (Config_Slave.address.Contains("FR") || Config_Slave.address.Contains("EW") || Config_Slave.address.Contains("GM") || Config_Slave.address.Contains("GN"))
                                {
                                    if (flagEmptySlot4)
                                    {
                                        MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.configurations.slaveFolderName = SlaveFolderName;
                                        Console.WriteLine("Allocated " + Config_Slave.model + " to slot C4.");
                                        Config_Slave.slot = 4;
                                    }
                                    else if (flagEmptySlot3)
                                    {
                                        MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.configurations.slaveFolderName = SlaveFolderName;
                                        Console.WriteLine("Allocated " + Config_Slave.model + " to slot C3.");
                                        Config_Slave.slot = 3;
                                    }
                                    else
                                    {
                                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to allocate slot for wallpanel: " + Config_Slave.model + " due to no slot available. Please check maximum wallpanel connection limit.", "Error", PromptAlertWindowButtonEnum.Continue);
                                    }
                                }
                                // One-height
                                else if (Config_Slave.address.Contains("GC"))
                                {
                                    if (flagEmptySlot3)
                                    {
                                        MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.configurations.slaveFolderName = SlaveFolderName;
                                        Console.WriteLine("Allocated " + Config_Slave.model + " to slot C3.");
                                        Config_Slave.slot = 3;
                                    }
                                    else
                                    {
                                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to allocate slot for wallpanel: " + Config_Slave.model + " due to no slot available. Please check maximum wallpanel connection limit.", "Error", PromptAlertWindowButtonEnum.Continue);
                                    }
                                }
                            } // bus 2
                            else if (Config_Slave.bus == 3)
                            {
                                // Zone D copy of the bus 0 logic.
                                bool flagEmptySlot1 = MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.configurations.slaveFolderName == string.Empty;
                                bool flagEmptySlot2 = MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.configurations.slaveFolderName == string.Empty;
                                bool flagEmptySlot3 = MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.configurations.slaveFolderName == string.Empty;
                                bool flagEmptySlot4 = MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.configurations.slaveFolderName == string.Empty;

                                // Standard 3-slot
                                if (Config_Slave.address.Contains("FN") || Config_Slave.address.Contains("EJ") || Config_Slave.address.Contains("FP")
                                    || Config_Slave.address.Contains("EH") || Config_Slave.address.Contains("FQ") || Config_Slave.address.Contains("FM")
                                    || Config_Slave.address.Contains("GU") || Config_Slave.address.Contains("GT") || Config_Slave.address.Contains("GS")
                                    || Config_Slave.address.Contains("GR") || Config_Slave.address.Contains("GH") || Config_Slave.address.Contains("GJ")
                                    || Config_Slave.address.Contains("GK") || Config_Slave.address.Contains("GL")
                                    || Config_Slave.address.Contains("HB") || Config_Slave.address.Contains("HC") || Config_Slave.address.Contains("HD") || Config_Slave.address.Contains("HE"))
                                {
                                    // Give highest priority on slot 1 then slot 2
                                    if (flagEmptySlot1)
                                    {
                                        MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.configurations.slaveFolderName = SlaveFolderName;
                                        Console.WriteLine("Allocated " + Config_Slave.model + " to slot D1.");
                                        Config_Slave.slot = 1;
                                    }
                                    else if (flagEmptySlot2)
                                    {
                                        MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.configurations.slaveFolderName = SlaveFolderName;
                                        Console.WriteLine("Allocated " + Config_Slave.model + " to slot D2.");
                                        Config_Slave.slot = 2;
                                    }
                                    else
                                    {
                                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to allocate slot for wallpanel: " + Config_Slave.model + " due to no slot available. Please check maximum wallpanel connection limit.", "Error", PromptAlertWindowButtonEnum.Continue);
                                    }
                                }
                                // Double-height gang-box
                                else if (Config_Slave.address.Contains("FR") || Config_Slave.address.Contains("EW") || Config_Slave.address.Contains("GM") || Config_Slave.address.Contains("GN"))
                                {
                                    if (flagEmptySlot4)
                                    {
                                        MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.configurations.slaveFolderName = SlaveFolderName;
                                        Console.WriteLine("Allocated " + Config_Slave.model + " to slot D4.");
                                        Config_Slave.slot = 4;
                                    }
                                    else if (flagEmptySlot3)
                                    {
                                        MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.configurations.slaveFolderName = SlaveFolderName;
                                        Console.WriteLine("Allocated " + Config_Slave.model + " to slot D3.");
                                        Config_Slave.slot = 3;
                                    }
                                    else
                                    {
                                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to allocate slot for wallpanel: " + Config_Slave.model + " due to no slot available. Please check maximum wallpanel connection limit.", "Error", PromptAlertWindowButtonEnum.Continue);
                                    }
                                }
                                // One-height
                                else if (Config_Slave.address.Contains("GC"))
                                {
                                    if (flagEmptySlot3)
                                    {
                                        MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.configurations.slaveFolderName = SlaveFolderName;
                                        Console.WriteLine("Allocated " + Config_Slave.model + " to slot D3.");
                                        Config_Slave.slot = 3;
                                    }
                                    else
                                    {
                                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to allocate slot for wallpanel: " + Config_Slave.model + " due to no slot available. Please check maximum wallpanel connection limit.", "Error", PromptAlertWindowButtonEnum.Continue);
                                    }
                                }
                            } // bus 3
                            else
                            {
                                // A bus outside 0 to 3 cannot be placed; the popup asks for
                                // re-pairing, yet the write below still runs.
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to allocate slot for wallpanel: " + Config_Slave.model + " due to bus number is invalid. Please re-pair the wallpanel again.", "Error", PromptAlertWindowButtonEnum.Continue);
                            } // bus error
                            // slave.cfg is rewritten for every cfg that had slot 0 or less,
                            // whatever happened above, so an entry that got no slot is just
                            // re-serialised. A write failure shows its own popup and the scan
                            // moves on to the next folder.
                            try
                            {
                                // append false truncates the file, so it ends up holding exactly
                                // the serialised Config_Slave.
                                using (StreamWriter sw = new StreamWriter(slaveCfgFilePath, false))
                                {
                                    string retStr = JsonConvert.SerializeObject(Config_Slave);
                                    // The new file content is echoed to the console before
                                    // writing.
                                    Console.WriteLine("Updated slave slot: " + retStr);
                                    sw.Write(retStr);
                                    sw.Close();
                                }
                            }
                            catch (Exception e)
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not update slave config, please ensure to re-pair wallpanel again. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                            }
                        } // slave.cfg check slot
                    } // slave.cfg
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Something went wrong when reading slave folder and write to UI. Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
            }
            // Always true, as in the plain scan.
            return true;
        }

        /// <summary>
        /// Reworks slave folders under the temp folder's "slaves" directory. For each folder it
        /// deletes slave.cfg, replaces the version.json serial with a placeholder made of the model
        /// code, "AXXX" and the wallpanel index, and renames the folder after the serial's last
        /// eight characters.
        /// </summary>
        public static string Helper_NormaliseExportedSlaveVersionJson()
        {
            // Strictly meant for API-call where we are receiving version.json from other device, which will not contain a proper serial number for WP4S (and others).
            try
            {
                // The window reference is taken, but every step below works only on files.
                MainWindow MainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
                // This routine works under the temp path from the path handler, not under the
                // roaming slaves folder that the other scans use.
                string slaveRootPath = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingTempFolderName(), "slaves");
                if (Directory.Exists(slaveRootPath) == false)
                {
                    Directory.CreateDirectory(slaveRootPath);
                }

                // Folder paths are trimmed of any trailing separator so GetFileName and the
                // renames see the real folder name.
                string[] subdirectoryEntries = Directory.GetDirectories(slaveRootPath);
                for (int i = 0; i < subdirectoryEntries.Length; i++)
                {
                    if (subdirectoryEntries[i].EndsWith("\\") || subdirectoryEntries[i].EndsWith("/"))
                    {
                        subdirectoryEntries[i] = subdirectoryEntries[i].Substring(0, subdirectoryEntries[i].Length - 1);
                    }
                }

                // Loop through subdirectories
                foreach (string subdirectory in subdirectoryEntries)
                {
                    string SlaveFolderName = Path.GetFileName(subdirectory); // with directory name
                    // Filled only when the serial has the expected length.
                    string desiredSerialFoldernameStr = string.Empty;

                    // Delete slave.cfg as we won't need it
                    string slaveCfgFilePath = subdirectory + "\\slave.cfg";
                    if (File.Exists(slaveCfgFilePath))
                    {
                        // slave.cfg is deleted before the model is checked, so a folder skipped
                        // below for an unknown model has already lost it.
                        File.Delete(slaveCfgFilePath);
                        Console.WriteLine("Removed slave.cfg");
                    }

                    string versionFilePath = subdirectory + "\\version.json";
                    if (File.Exists(versionFilePath))
                    {
                        // version.json is read and parsed the same way as in the scans.
                        FileStream fs = new FileStream(versionFilePath, FileMode.Open, FileAccess.Read);
                        StreamReader sr = new StreamReader(fs, Encoding.UTF8);
                        string JSONContentStr = sr.ReadToEnd().Trim();
                        sr.Close();
                        fs.Close();
                        Repository.RepoConfig.Config_Version Config_Version = new Repository.RepoConfig.Config_Version();
                        Config_Version = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(JSONContentStr);

                        // The serial becomes "NSNN1234", the model's two-letter code, "AXXX" and
                        // WallpanelIndex: ModelName "WP4S" with index "A1" gives
                        // "NSNN1234GTAXXXA1". The codes match those the properties loader maps
                        // back to the same model names, so the renamed folders are recognised
                        // later.
                        if (Config_Version.ModelName == "WP4R")
                        {
                            Config_Version.SerialNumber = "NSNN1234EHAXXX" + Config_Version.WallpanelIndex.ToString();
                        }
                        else if (Config_Version.ModelName == "WP10")
                        {
                            Config_Version.SerialNumber = "NSNN1234EJAXXX" + Config_Version.WallpanelIndex.ToString();
                        }
                        else if (Config_Version.ModelName == "WPVOL")
                        {
                            Config_Version.SerialNumber = "NSNN1234FMAXXX" + Config_Version.WallpanelIndex.ToString();
                        }
                        else if (Config_Version.ModelName == "WPBT")
                        {
                            Config_Version.SerialNumber = "NSNN1234EWAXXX" + Config_Version.WallpanelIndex.ToString();
                        }
                        else if (Config_Version.ModelName == "ZMPS")
                        {
                            Config_Version.SerialNumber = "NSNN1234EGAXXX" + Config_Version.WallpanelIndex.ToString();
                        }
                        else if (Config_Version.ModelName == "Z624PS")
                        {
                            Config_Version.SerialNumber = "NSNN1234GCAXXX" + Config_Version.WallpanelIndex.ToString();
                        }
                        else if (Config_Version.ModelName == "WP4S")
                        {
                            Config_Version.SerialNumber = "NSNN1234GTAXXX" + Config_Version.WallpanelIndex.ToString();
                        }
                        else if (Config_Version.ModelName == "WP4S_EU")
                        {
                            Config_Version.SerialNumber = "NSNN1234GRAXXX" + Config_Version.WallpanelIndex.ToString();
                        }
                        else if (Config_Version.ModelName == "WP4M")
                        {
                            Config_Version.SerialNumber = "NSNN1234HBAXXX" + Config_Version.WallpanelIndex.ToString();
                        }
                        else if (Config_Version.ModelName == "WP4M_EU")
                        {
                            Config_Version.SerialNumber = "NSNN1234HDAXXX" + Config_Version.WallpanelIndex.ToString();
                        }
                        else if (Config_Version.ModelName == "WP4R_EU")
                        {
                            Config_Version.SerialNumber = "NSNN1234GJAXXX" + Config_Version.WallpanelIndex.ToString();
                        }
                        else if (Config_Version.ModelName == "WPVOL_EU")
                        {
                            Config_Version.SerialNumber = "NSNN1234GLAXXX" + Config_Version.WallpanelIndex.ToString();
                        }
                        else if (Config_Version.ModelName == "WPBT_EU")
                        {
                            Config_Version.SerialNumber = "NSNN1234GNAXXX" + Config_Version.WallpanelIndex.ToString();
                        }
                        else
                        {
                            // An unknown model name leaves version.json unwritten and the folder
                            // unrenamed, and processing moves to the next folder.
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Wallpanel model is unknown. Failed to rename wallpanel serial: " + Config_Version.SerialNumber, "Failed to rename wallpanel serial", PromptAlertWindowButtonEnum.Continue);
                            continue;
                        }

                        /*
                         * Force update version.json with the desired Serial No
                         */
                        try
                        {
                            // A write failure ends the whole routine with an error string, so
                            // folders after this one are not processed.
                            using (StreamWriter sw = new StreamWriter(versionFilePath, false))
                            {
                                string retStr = JsonConvert.SerializeObject(Config_Version);
                                sw.Write(retStr);
                                sw.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                            // This is the only path that returns a non-empty string.
                            return "ERROR: Could not write version.json file: " + ex.Message.ToString();
                        }
                        /*
                         * Rename slave folder name.
                         */
                        if (Config_Version.SerialNumber.Length == 16)
                        {
                            // Only a 16-character serial is used for the folder name, which needs
                            // a two-character index: "NSNN1234GTAXXXA1".Substring(8) is
                            // "GTAXXXA1". Any other length keeps the old folder name.
                            desiredSerialFoldernameStr = Config_Version.SerialNumber.Substring(8, Config_Version.SerialNumber.Length - 8);
                            string destDirName = slaveRootPath + "\\" + desiredSerialFoldernameStr;
                            // The new folder sits directly under the temp slaves root, beside the
                            // folders still waiting to be processed.
                            Helper_Utils.RenameDirectory(subdirectory, destDirName, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Something went wrong when reading slave folder and write to UI. Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
            }
            // Empty even after the outer catch reported a failure; only the write failure above
            // returns a message.
            return string.Empty;
        }

        /// <summary>
        /// Deletes the entire roaming application folder recursively, not only the slaves folder,
        /// so every locally stored configuration goes with it. Returns empty on success or when the
        /// folder does not exist; otherwise it shows a popup and returns "ERROR: " plus the
        /// message.
        /// </summary>
        public static string Helper_RemoveExistingLocalConfiguration()
        {
            string retMsg = string.Empty;

            try
            {
                // Path.Combine with one argument returns the roaming path unchanged.
                string dirPath = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath());
                if (Directory.Exists(dirPath))
                {
                    // The recursive delete removes the slave folders, their files and everything
                    // else under the roaming path.
                    Directory.Delete(dirPath, true);
                }
            }
            catch (Exception ex)
            {
                // A partial delete is possible if a file is locked; whatever was removed before
                // the exception stays removed.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in removing existing configuration. Error was: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                retMsg = "ERROR: " + ex.Message.ToString();
            }
            return retMsg;
        }

        /// <summary>
        /// Refreshes version.json and slave.cfg for every assigned wallpanel by fetching them from
        /// the device's accessory slave folder. The first failed transfer returns an error naming
        /// the device path and stops the loop, while panels handled earlier keep their new files.
        /// </summary>
        public static string Helper_SyncSlavesFolder_RetrieveSlavesConfiguration()
        {
            string retStatusMsg = string.Empty;
            string tempSlaveFolderName = string.Empty;
            // The repository is read through the main window, so the slots must already be filled,
            // for instance by the folder scan.
            MainWindow MainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;

            // Get every Wallpanel, even duplicated instance
            ObservableCollection<string> slaveFolderNameList = new ObservableCollection<string>();
            // Slots are visited from A1 through D4, and empty names are skipped.
            if (MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.configurations.slaveFolderName != string.Empty)
            {
                slaveFolderNameList.Add(MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.configurations.slaveFolderName);
            }
            if (MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.configurations.slaveFolderName != string.Empty)
            {
                slaveFolderNameList.Add(MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.configurations.slaveFolderName);
            }
            if (MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.configurations.slaveFolderName != string.Empty)
            {
                slaveFolderNameList.Add(MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.configurations.slaveFolderName);
            }
            if (MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.configurations.slaveFolderName != string.Empty)
            {
                slaveFolderNameList.Add(MainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.configurations.slaveFolderName);
            }
            if (MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.configurations.slaveFolderName != string.Empty)
            {
                slaveFolderNameList.Add(MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.configurations.slaveFolderName);
            }
            if (MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.configurations.slaveFolderName != string.Empty)
            {
                slaveFolderNameList.Add(MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.configurations.slaveFolderName);
            }
            if (MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.configurations.slaveFolderName != string.Empty)
            {
                slaveFolderNameList.Add(MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.configurations.slaveFolderName);
            }
            if (MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.configurations.slaveFolderName != string.Empty)
            {
                slaveFolderNameList.Add(MainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.configurations.slaveFolderName);
            }
            if (MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.configurations.slaveFolderName != string.Empty)
            {
                slaveFolderNameList.Add(MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.configurations.slaveFolderName);
            }
            if (MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.configurations.slaveFolderName != string.Empty)
            {
                slaveFolderNameList.Add(MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.configurations.slaveFolderName);
            }
            if (MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.configurations.slaveFolderName != string.Empty)
            {
                slaveFolderNameList.Add(MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.configurations.slaveFolderName);
            }
            if (MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.configurations.slaveFolderName != string.Empty)
            {
                slaveFolderNameList.Add(MainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.configurations.slaveFolderName);
            }
            if (MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.configurations.slaveFolderName != string.Empty)
            {
                slaveFolderNameList.Add(MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.configurations.slaveFolderName);
            }
            if (MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.configurations.slaveFolderName != string.Empty)
            {
                slaveFolderNameList.Add(MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.configurations.slaveFolderName);
            }
            if (MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.configurations.slaveFolderName != string.Empty)
            {
                slaveFolderNameList.Add(MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.configurations.slaveFolderName);
            }
            if (MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.configurations.slaveFolderName != string.Empty)
            {
                slaveFolderNameList.Add(MainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.configurations.slaveFolderName);
            }

            // Retrieve version.json first
            for (int i = 0; i < slaveFolderNameList.Count; i++)
            {
                // Local paths use backslashes under the roaming slave folder and device paths use
                // forward slashes under the accessory slave folder; both append the folder name
                // directly.
                string LocalSlaveFolderFilepath = Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + slaveFolderNameList[i] + "\\version.json";
                // The device path for the same folder and file name.
                string FirmwareSlaveFolderFilepath = Helper_FirmwarePathHandler.GET_Path_AccessorySlaveFolderPath() + slaveFolderNameList[i] + "/version.json";

                // Delete local version.json
                if (File.Exists(LocalSlaveFolderFilepath))
                {
                    File.Delete(LocalSlaveFolderFilepath);
                }

                // Because the local file was deleted first, a failed transfer leaves the folder
                // without version.json rather than with a stale copy, and slave.cfg is then not
                // fetched for this or any later panel.
                if (!Helper_ConfigurationController.Helper_FileSystem_XMODEM_RetrieveSingleFile(FirmwareSlaveFolderFilepath, LocalSlaveFolderFilepath, true, false, false, false))
                {
                    return "ERROR: Failed to retrieve file from firmware: " + FirmwareSlaveFolderFilepath;
                }

                // The same two variables are reused for slave.cfg.
                LocalSlaveFolderFilepath = Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + slaveFolderNameList[i] + "\\slave.cfg";
                FirmwareSlaveFolderFilepath = Helper_FirmwarePathHandler.GET_Path_AccessorySlaveFolderPath() + slaveFolderNameList[i] + "/slave.cfg";

                // Delete local slave.cfg
                if (File.Exists(LocalSlaveFolderFilepath))
                {
                    File.Delete(LocalSlaveFolderFilepath);
                }

                // slave.cfg is fetched with the fifth flag set, unlike version.json; the
                // delete-then-transfer order is the same.
                if (!Helper_ConfigurationController.Helper_FileSystem_XMODEM_RetrieveSingleFile(FirmwareSlaveFolderFilepath, LocalSlaveFolderFilepath, true, false, true, false))
                {
                    return "ERROR: Failed to retrieve file from firmware: " + FirmwareSlaveFolderFilepath;
                }
            }

            return retStatusMsg;
        }

        /// <summary>
        /// Downloads configuration files for every registered accessory serial. For each it lists
        /// the D:/slaves/&lt;serial&gt; folder over the console, checks the listing size against
        /// the model, and transfers each file, or only version files, into the roaming slave folder
        /// with progress shown. Console failures return "Failed to access firmware folder", a
        /// transfer failure returns "ERROR", and serials with a bad or unrecognised listing are
        /// skipped after a popup.
        /// </summary>
        public static string Helper_DownloadSlavesConfigFromDevice(bool flag_DownloadVersionJSONOnly)
        {
            string ConsoleResponseStr = "";
            // Percentage shown on the progress bar, recomputed per transferred file.
            float progress = 0;
            List<string> serialNoFolderList = new List<string>();
            List<string> config_file_list = new List<string>();

            MainWindow MainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            // The updater is stopped before any console traffic and is not restarted by this
            // method on any path.
            MainWindow.StopUpdater();

            /*
             * Cleanup RegisteredSerialNumbers accessory and retrieve updated list
             */
            serialNoFolderList = Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_CleanupRegisteredSerialNumbersAndGetRemotesSerialNumbers();

            /*
             * List slave file directory
             */
            if ((ConsoleResponseStr = MainWindow.MainWindow_SendCommand_Console("fs D:")) == string.Empty)
            {
                // An empty console reply is the only failure signal; this return happens before
                // the progress bar is opened.
                return "Failed to access firmware folder";
            }
            // The progress bar starts at 0 and is closed on every later return path.
            MainWindow.ProgressStart("Retrieving wallpanel(s) configuration");
            MainWindow.ProgressUpdate(0);
            for (int i = 0; i < serialNoFolderList.Count; i++)
            {
                // The file list is per serial, so it is cleared at the start of each pass.
                config_file_list.Clear();
                /*
                 * Navigate to serial folder
                 */
                if ((ConsoleResponseStr = MainWindow.MainWindow_SendCommand_Console("fs cd D:/slaves/" + serialNoFolderList[i])) == string.Empty)
                {
                    MainWindow.ProgressStop();
                    return "Failed to access firmware folder";
                }
                /*
                 * Retrieve file list
                 */
                if ((ConsoleResponseStr = MainWindow.MainWindow_SendCommand_Console("fs dir")) == string.Empty)
                {
                    MainWindow.ProgressStop();
                    return "Failed to access firmware folder";
                }
                else
                {
                    // The reply is split on CRLF, and every line mentioning .json, slave.cfg or
                    // bt.cfg is kept whole as a file name, so such lines must contain just the
                    // name; stray carriage returns are removed.
                    string[] AllLinesArray = System.Text.RegularExpressions.Regex.Split(ConsoleResponseStr, "\r\n");
                    foreach (var line in AllLinesArray)
                    {
                        if (line.Contains(".json") || line.Contains("slave.cfg") || line.Contains("bt.cfg"))
                        {
                            config_file_list.Add(line.Replace("\r", ""));
                        }
                    }
                }
                /*
                 * Check if file list is valid
                 */
                if (serialNoFolderList[i].Contains("EH") || serialNoFolderList[i].Contains("FP")) // WP4R
                {
                    // Listing size checks by model code: WP4R, WP10, WPVOL, WPBT and Z624PS need
                    // at least 14, 18, 14, 2 and 8 entries, while the EU, WP4S and WP4M families
                    // need exactly 14, 14, 10, 10, 10, 10 or 3. For comparison, the generators
                    // above write 13 files for WP4R, 17 for WP10 and 9 for WP4S.
                    if (config_file_list.Count < 14)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("WP4R JSON file mismatch, ignoring wallpanel " + serialNoFolderList[i], "Error", PromptAlertWindowButtonEnum.Confirm);
                        continue;
                    }
                }
                else if (serialNoFolderList[i].Contains("EJ") || serialNoFolderList[i].Contains("FN")) // WP10
                {
                    if (config_file_list.Count < 18)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("WP10 JSON file mismatch, ignoring wallpanel " + serialNoFolderList[i], "Error", PromptAlertWindowButtonEnum.Confirm);
                        continue;
                    }
                }
                else if (serialNoFolderList[i].Contains("FM") || serialNoFolderList[i].Contains("FQ")) // WPVOL
                {
                    if (config_file_list.Count < 14)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("WPVOL JSON file mismatch, ignoring wallpanel " + serialNoFolderList[i], "Error", PromptAlertWindowButtonEnum.Confirm);
                        continue;
                    }
                }
                else if (serialNoFolderList[i].Contains("EW") || serialNoFolderList[i].Contains("FR")) // WPBT
                {
                    if (config_file_list.Count < 2)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("WPBT JSON file mismatch, ignoring wallpanel " + serialNoFolderList[i], "Error", PromptAlertWindowButtonEnum.Confirm);
                        continue;
                    }
                }
                else if (serialNoFolderList[i].Contains("GC") ) // Z624PS
                {
                    if (config_file_list.Count < 8)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Z624PS JSON file mismatch, ignoring wallpanel " + serialNoFolderList[i], "Error", PromptAlertWindowButtonEnum.Confirm);
                        continue;
                    }
                }
                // EU version
                else if (serialNoFolderList[i].Contains("GH") || serialNoFolderList[i].Contains("GJ")) // WP4R EU version
                {
                    // The EU checks use != rather than <, so an extra listed file fails them just
                    // as a missing one does.
                    if (config_file_list.Count != 14)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("WP4R-EU JSON file mismatch, ignoring wallpanel " + serialNoFolderList[i], "Error", PromptAlertWindowButtonEnum.Confirm);
                        continue;
                    }
                }
                else if (serialNoFolderList[i].Contains("GK") || serialNoFolderList[i].Contains("GL")) // WPVOL EU version
                {
                    if (config_file_list.Count != 14)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("WPVOL-EU JSON file mismatch, ignoring wallpanel " + serialNoFolderList[i], "Error", PromptAlertWindowButtonEnum.Confirm);
                        continue;
                    }
                }
                else if (serialNoFolderList[i].Contains("GT") || serialNoFolderList[i].Contains("GU")) // WP4S 0-based version
                {
                    if (config_file_list.Count != 10)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("WP4S JSON file mismatch, ignoring wallpanel " + serialNoFolderList[i], "Error", PromptAlertWindowButtonEnum.Confirm);
                        continue;
                    }
                }
                else if (serialNoFolderList[i].Contains("GR") || serialNoFolderList[i].Contains("GS")) // WP4S 1-based version
                {
                    if (config_file_list.Count != 10)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("WP4S-EU JSON file mismatch, ignoring wallpanel " + serialNoFolderList[i], "Error", PromptAlertWindowButtonEnum.Confirm);
                        continue;
                    }
                }
                else if (serialNoFolderList[i].Contains("HB") || serialNoFolderList[i].Contains("HC")) // WP4M 0-based version
                {
                    if (config_file_list.Count != 10)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("WP4M JSON file mismatch, ignoring wallpanel " + serialNoFolderList[i], "Error", PromptAlertWindowButtonEnum.Confirm);
                        continue;
                    }
                }
                else if (serialNoFolderList[i].Contains("HD") || serialNoFolderList[i].Contains("HE")) // WP4M 1-based version
                {
                    if (config_file_list.Count != 10)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("WP4M-EU JSON file mismatch, ignoring wallpanel " + serialNoFolderList[i], "Error", PromptAlertWindowButtonEnum.Confirm);
                        continue;
                    }
                }
                else if (serialNoFolderList[i].Contains("GM") || serialNoFolderList[i].Contains("GN")) // WPBT
                {
                    // WPBT_EU needs exactly three entries, one more than the two files its
                    // generator writes.
                    if (config_file_list.Count != 3)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("WPBT-EU JSON file mismatch, ignoring wallpanel " + serialNoFolderList[i], "Error", PromptAlertWindowButtonEnum.Confirm);
                        continue;
                    }
                }
                else
                {
                    // Serials with none of the codes are skipped after a popup, not treated as
                    // errors.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Unrecognised serial number: " + serialNoFolderList[i], "Error", PromptAlertWindowButtonEnum.Confirm);
                    continue;
                }
                /*
                 * Retrieve each file and save to roaming slave folder
                 */
                for (int j = 0; j < config_file_list.Count; j++)
                {
                    // With the flag set only names containing "version", in any case, are fetched,
                    // but the listing check above still applies.
                    if (!flag_DownloadVersionJSONOnly || config_file_list[j].ToLower().Contains("version"))
                    {
                        // Each serial gets an equal integer share of 100: 100 / Count is integer
                        // division, so 3 serials give 33. For serial i = 1 with 14 files, file j =
                        // 6 gives 33 / 14 × 7 + 33 = 49.5, shown as 50. Any value of 90 or more is
                        // shown as 100. An empty serial list never enters the loop, so there is no
                        // division by zero.
                        float iterationProgress = 100 / serialNoFolderList.Count;
                        progress = (float)iterationProgress / (float)config_file_list.Count * (j + 1) + (float)((float)i * iterationProgress);
                        if (progress >= 90)
                        {
                            progress = 100;
                        }
                        MainWindow.ProgressUpdate((int)(progress + 0.5));
                        // An empty local file is created first through the configuration
                        // controller, and its returned path is the transfer target.
                        string localFilePathWithName = Helper_ConfigurationController.Helper_File_GenerateEmptyFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + serialNoFolderList[i] + "\\" + config_file_list[j]);
                        // The device path is the accessory slave folder, the serial and the listed
                        // name joined with forward slashes.
                        if (!Helper_ConfigurationController.Helper_FileSystem_XMODEM_RetrieveSingleFile(Helper_FirmwarePathHandler.GET_Path_AccessorySlaveFolderPath() + serialNoFolderList[i] + "/" + config_file_list[j], localFilePathWithName, true, false, false, false))
                        {
                            MainWindow.ProgressStop();
                            // A failed transfer aborts every remaining serial with the bare string
                            // "ERROR".
                            return "ERROR";
                        }
                    }
                }
            }
            // Normal exit closes the progress bar; the updater stays stopped.
            MainWindow.ProgressStop();

            return string.Empty;
        }

        /// <summary>
        /// Single-folder variant of the bulk download. It checks only that the folder name contains
        /// a known model code, not the listing size, and restarts the updater afterwards when
        /// flag_RestartUpdater is set and every transfer succeeded.
        /// </summary>
        public static string Helper_DownloadSlaveXConfigFromDevice(string slaveFolderName, bool flag_DownloadVersionJSONOnly, bool flag_RestartUpdater)
        {
            string ConsoleResponseStr = "";
            float progress = 0;
            List<string> config_file_list = new List<string>();

            try
            {
                // Do not perform local to remote transfer if in offline mode
                if (((MainWindow)System.Windows.Application.Current.MainWindow).OfflineModeFlag)
                {
                    // Offline mode returns success without touching the device or any local file.
                    return string.Empty;
                }

                /*
                 * Check if file list is valid
                 */
                if (slaveFolderName.Contains("FN") || slaveFolderName.Contains("EJ") || slaveFolderName.Contains("FP") ||
                    slaveFolderName.Contains("EH") || slaveFolderName.Contains("FQ") || slaveFolderName.Contains("FM") ||
                    slaveFolderName.Contains("FR") || slaveFolderName.Contains("EW") || slaveFolderName.Contains("GU") ||
                    slaveFolderName.Contains("GT") || slaveFolderName.Contains("GS") || slaveFolderName.Contains("GR") ||
                    slaveFolderName.Contains("HC") || slaveFolderName.Contains("HB") || slaveFolderName.Contains("HE") ||
                    slaveFolderName.Contains("HD") || slaveFolderName.Contains("GH") || slaveFolderName.Contains("GJ") ||
                    slaveFolderName.Contains("GK") || slaveFolderName.Contains("GL") || slaveFolderName.Contains("GM") || 
                    slaveFolderName.Contains("GN") || slaveFolderName.Contains("GC"))
                {
                    // The name must contain one of the known model codes; anything else returns
                    // "ERROR: Invalid slave folder name." before the updater is stopped.
                    MainWindow MainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
                    // Stopped before the console commands below and restarted only at the end of a
                    // successful run.
                    MainWindow.StopUpdater();
                    /*
                     * List slave file directory
                     */
                    if ((ConsoleResponseStr = MainWindow.MainWindow_SendCommand_Console("fs D:")) == string.Empty)
                    {
                        // This return happens before the progress bar opens and leaves the updater
                        // stopped.
                        return "Failed to access firmware folder";
                    }
                    // From here on every return closes the progress bar first.
                    MainWindow.ProgressStart("Retrieving wallpanel(s) configuration");
                    MainWindow.ProgressUpdate(0);
                    config_file_list.Clear();
                    /*
                     * Navigate to serial folder
                     */
                    if ((ConsoleResponseStr = MainWindow.MainWindow_SendCommand_Console("fs cd D:/slaves/" + slaveFolderName)) == string.Empty)
                    {
                        MainWindow.ProgressStop();
                        return "Failed to access firmware folder";
                    }
                    /*
                     * Retrieve file list
                     */
                    if ((ConsoleResponseStr = MainWindow.MainWindow_SendCommand_Console("fs dir")) == string.Empty)
                    {
                        MainWindow.ProgressStop();
                        return "Failed to access firmware folder";
                    }
                    else
                    {
                        string[] AllLinesArray = System.Text.RegularExpressions.Regex.Split(ConsoleResponseStr, "\r\n");
                        foreach (var line in AllLinesArray)
                        {
                            if (line.Contains(".json") || line.Contains("slave.cfg") || line.Contains("bt.cfg"))
                            {
                                config_file_list.Add(line.Replace("\r", ""));
                            }
                        }
                    }
                    /*
                     * Retrieve each file and save to roaming slave folder
                     */
                    for (int j = 0; j < config_file_list.Count; j++)
                    {
                        if (!flag_DownloadVersionJSONOnly || config_file_list[j].ToLower().Contains("version"))
                        {
                            // Here progress is computed in integer arithmetic before the float
                            // assignment and uses j rather than j + 1: file j = 9 of 14 gives 900
                            // / 14 = 64, and the first file shows 0. Values of 90 or more are
                            // shown as 100.
                            progress = j * 100 / config_file_list.Count;
                            if (progress >= 90)
                            {
                                progress = 100;
                            }
                            MainWindow.ProgressUpdate((int)(progress + 0.5));
                            // Same local target rule as the bulk download: an empty file is
                            // created first and then filled by the transfer.
                            string localFilePathWithName = Helper_ConfigurationController.Helper_File_GenerateEmptyFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + slaveFolderName + "\\" + config_file_list[j]);
                            if (!Helper_ConfigurationController.Helper_FileSystem_XMODEM_RetrieveSingleFile(Helper_FirmwarePathHandler.GET_Path_AccessorySlaveFolderPath() + slaveFolderName + "/" + config_file_list[j], localFilePathWithName, true, false, false, false))
                            {
                                MainWindow.ProgressStop();
                                return "ERROR";
                            }
                        }
                    }
                    MainWindow.ProgressStop();
                    // Failure returns above skip this, so the updater is restarted only after a
                    // full success.
                    if (flag_RestartUpdater)
                    {
                        MainWindow.StartUpdater();
                    }
                }
                else
                {
                    // Reached when the name contains none of the model codes.
                    return "ERROR: Invalid slave folder name.";
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in downloading wallpanel configuration from device, please try again.\n Error is:" + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                return "ERROR: " + ex.Message.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Exchanges the configuration of slots 1 and 2 in one zone. Files other than slave.cfg and
        /// version.json swap folders through a temp folder, each folder's slave.cfg is updated, the
        /// two slot records trade folder names and properties, placeholder ("XXX") folders are
        /// renamed so their index suffix matches their new slot, and version.json is refreshed.
        /// Returns empty on success or an "ERROR" message.
        /// </summary>
        public static string Helper_SwapWallpanelAssignmentAndPerformSlaveUpdate_WP1AndWP2(int zoneIndex)
        {
            Repository.RepoConfig.ZoneX_WallpanelY zone1, zone2;

            // zoneIndex 0 to 3 selects zone A to D, so 2 picks zoneC_wallpanel1 and
            // zoneC_wallpanel2; any other value returns an error before anything is touched.
            switch (zoneIndex)
            {
                case 0:
                    zone1 = ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1;
                    zone2 = ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2;
                    break;
                case 1:
                    zone1 = ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1;
                    zone2 = ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2;
                    break;
                case 2:
                    zone1 = ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1;
                    zone2 = ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2;
                    break;
                case 3:
                    zone1 = ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1;
                    zone2 = ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2;
                    break;
                default:
                    return "ERROR: Invalid zone index. Zone index is: " + zoneIndex.ToString();
            }

            // Both slots must hold a panel with a serial, and the models must match, because the
            // configuration files are moved across unchanged.
            if (zone1.properties.serial == "" || zone2.properties.serial == "")
            {
                return "ERROR: One of the wallpanel is not present.";
            }

            // Models are compared as stored strings, so two panels of the same model name are
            // accepted.
            if (zone1.properties.model != zone2.properties.model)
            {
                return "ERROR: Wallpanel models are different.";
            }

            try
            {
                // File lists are captured before any move, so each loop works on a fixed snapshot.
                string[] zone1ConfigArr = Directory.GetFiles(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + zone1.configurations.slaveFolderName);
                string[] zone2ConfigArr = Directory.GetFiles(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + zone2.configurations.slaveFolderName);

                // The "temp" folder under the slave folder holds zone1's files while zone2's move
                // in. If a file with the same name already exists at a destination, File.Move
                // throws and the catch reports it.
                string tempFolderPath = Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + "temp\\";
                if (!Directory.Exists(tempFolderPath))
                {
                    Directory.CreateDirectory(tempFolderPath);
                }

                // Filtering by substring keeps slave.cfg and version.json where they are, so each
                // folder keeps its own identity files while the button, LED and other files change
                // sides.
                foreach (string file in zone1ConfigArr)
                {
                    if (!file.Contains("slave.cfg") && !file.Contains("version.json"))
                    {
                        string destFilePath = Path.Combine(tempFolderPath + Path.GetFileName(file));
                        File.Move(file, destFilePath);
                    }
                }
                // zone2's files move into zone1's folder, which holds no movable files after the
                // previous loop.
                foreach (string file in zone2ConfigArr)
                {
                    if (!file.Contains("slave.cfg") && !file.Contains("version.json"))
                    {
                        string destFilePath = Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + zone1.configurations.slaveFolderName + "\\" + Path.GetFileName(file);
                        File.Move(file, destFilePath);
                    }
                }
                // The files parked in temp complete the exchange into zone2's folder.
                foreach (string file in Directory.GetFiles(tempFolderPath))
                {
                    if (!file.Contains("slave.cfg") && !file.Contains("version.json"))
                    {
                        string destFilePath = Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + zone2.configurations.slaveFolderName + "\\" + Path.GetFileName(file);
                        File.Move(file, destFilePath);
                    }
                }
                // The temp folder is removed recursively once it is empty of moved files.
                Directory.Delete(tempFolderPath, true);

                string updateStatus = string.Empty;
                // slave.cfg is updated through the repository helper for each zone whose folder
                // has one; a failure is reported but does not stop the swap.
                if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + zone1.configurations.slaveFolderName + "\\slave.cfg"))
                {
                    if ((updateStatus = Repository.RepoManagement.Helper_UpdateSlaveX_SlaveCfg_FileAndFolder(zone1)) != string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in updating accessory A config: " + updateStatus.ToString(), "Failed to update", PromptAlertWindowButtonEnum.Continue);
                    }
                }
                if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + zone2.configurations.slaveFolderName + "\\slave.cfg"))
                {
                    if ((updateStatus = Repository.RepoManagement.Helper_UpdateSlaveX_SlaveCfg_FileAndFolder(zone2)) != string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in updating accessory B config: " + updateStatus.ToString(), "Failed to update", PromptAlertWindowButtonEnum.Continue);
                    }
                }

                // The two slot records exchange folder names, and properties are reloaded from
                // disk for the names they now hold; the loader may rewrite version.json as it
                // goes. Example: zone1 had "EHAXXXA1" and zone2 "EHAXXXA2"; afterwards zone1 holds
                // "EHAXXXA2" and zone2 "EHAXXXA1".
                Repository.RepoConfig.ZoneX_WallpanelY tempZone = new Repository.RepoConfig.ZoneX_WallpanelY();
                tempZone.configurations.slaveFolderName = zone2.configurations.slaveFolderName;
                tempZone.properties = Helper_GetWallpanelXPropertiesFromSlaveFolder(zone2.configurations.slaveFolderName);
                zone2.configurations.slaveFolderName = zone1.configurations.slaveFolderName;
                zone2.properties = Helper_GetWallpanelXPropertiesFromSlaveFolder(zone1.configurations.slaveFolderName);
                zone1.configurations.slaveFolderName = tempZone.configurations.slaveFolderName;
                zone1.properties = Helper_GetWallpanelXPropertiesFromSlaveFolder(tempZone.configurations.slaveFolderName);

                // Placeholder names end in their slot label, so after the exchange they are
                // renamed to match the new slot: zone1's "…A2" becomes "…A1" and zone2's "…A1"
                // becomes "…A2". Replace changes every occurrence of the label in the name and in
                // the serial, not only the suffix.
                if (zone1.configurations.slaveFolderName.Contains("XXX") && zone2.configurations.slaveFolderName.Contains("XXX"))
                {
                    // When both are placeholders the directories trade names in three renames
                    // through "temp": slaveCache1 to temp, slaveCache2 to slaveCache1, then temp
                    // to slaveCache2. With the example above, "EHAXXXA2" goes to temp, "EHAXXXA1"
                    // becomes "EHAXXXA2", and temp becomes "EHAXXXA1", matching the corrected
                    // records.
                    string slaveCache1 = zone1.configurations.slaveFolderName, slaveCache2 = zone2.configurations.slaveFolderName;
                    if (zone1.configurations.slaveFolderName.EndsWith("A2"))
                    {
                        zone1.configurations.slaveFolderName = zone1.configurations.slaveFolderName.Replace("A2", "A1");
                        zone1.properties.serial = zone1.properties.serial.Replace("A2", "A1");
                    }
                    else if (zone1.configurations.slaveFolderName.EndsWith("B2"))
                    {
                        zone1.configurations.slaveFolderName = zone1.configurations.slaveFolderName.Replace("B2", "B1");
                        zone1.properties.serial = zone1.properties.serial.Replace("B2", "B1");
                    }
                    else if (zone1.configurations.slaveFolderName.EndsWith("C2"))
                    {
                        zone1.configurations.slaveFolderName = zone1.configurations.slaveFolderName.Replace("C2", "C1");
                        zone1.properties.serial = zone1.properties.serial.Replace("C2", "C1");
                    }
                    else if (zone1.configurations.slaveFolderName.EndsWith("D2"))
                    {
                        zone1.configurations.slaveFolderName = zone1.configurations.slaveFolderName.Replace("D2", "D1");
                        zone1.properties.serial = zone1.properties.serial.Replace("D2", "D1");
                    }

                    if (zone2.configurations.slaveFolderName.EndsWith("A1"))
                    {
                        zone2.configurations.slaveFolderName = zone2.configurations.slaveFolderName.Replace("A1", "A2");
                        zone2.properties.serial = zone2.properties.serial.Replace("A1", "A2");
                    }
                    else if (zone2.configurations.slaveFolderName.EndsWith("B1"))
                    {
                        zone2.configurations.slaveFolderName = zone2.configurations.slaveFolderName.Replace("B1", "B2");
                        zone2.properties.serial = zone2.properties.serial.Replace("B1", "B2");
                    }
                    else if (zone2.configurations.slaveFolderName.EndsWith("C1"))
                    {
                        zone2.configurations.slaveFolderName = zone2.configurations.slaveFolderName.Replace("C1", "C2");
                        zone2.properties.serial = zone2.properties.serial.Replace("C1", "C2");
                    }
                    else if (zone2.configurations.slaveFolderName.EndsWith("D1"))
                    {
                        zone2.configurations.slaveFolderName = zone2.configurations.slaveFolderName.Replace("D1", "D2");
                        zone2.properties.serial = zone2.properties.serial.Replace("D1", "D2");
                    }

                    // The temp folder from the file moves was deleted above, so its name is free
                    // to reuse here.
                    string sourceDirName = Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + "temp";
                    Helper_Utils.RenameDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + slaveCache1, sourceDirName, true);
                    Helper_Utils.RenameDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + slaveCache2, Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + slaveCache1, true);
                    Helper_Utils.RenameDirectory(sourceDirName, Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + slaveCache2, true);
                }
                else if(zone1.configurations.slaveFolderName.Contains("XXX"))
                {
                    // Only zone1 holds a placeholder name, so only its folder is renamed, from the
                    // cached name to the corrected one.
                    string slaveCache1 = zone1.configurations.slaveFolderName;
                    if (zone1.configurations.slaveFolderName.EndsWith("A2"))
                    {
                        zone1.configurations.slaveFolderName = zone1.configurations.slaveFolderName.Replace("A2", "A1");
                        zone1.properties.serial = zone1.properties.serial.Replace("A2", "A1");
                    }
                    else if (zone1.configurations.slaveFolderName.EndsWith("B2"))
                    {
                        zone1.configurations.slaveFolderName = zone1.configurations.slaveFolderName.Replace("B2", "B1");
                        zone1.properties.serial = zone1.properties.serial.Replace("B2", "B1");
                    }
                    else if (zone1.configurations.slaveFolderName.EndsWith("C2"))
                    {
                        zone1.configurations.slaveFolderName = zone1.configurations.slaveFolderName.Replace("C2", "C1");
                        zone1.properties.serial = zone1.properties.serial.Replace("C2", "C1");
                    }
                    else if (zone1.configurations.slaveFolderName.EndsWith("D2"))
                    {
                        zone1.configurations.slaveFolderName = zone1.configurations.slaveFolderName.Replace("D2", "D1");
                        zone1.properties.serial = zone1.properties.serial.Replace("D2", "D1");
                    }

                    // The rename makes the folder on disk match the corrected name in zone1's
                    // record.
                    Helper_Utils.RenameDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + slaveCache1, Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + zone1.configurations.slaveFolderName, true);
                }
                else if (zone2.configurations.slaveFolderName.Contains("XXX"))
                {
                    // Only zone2 holds a placeholder name; its suffix moves from 1 to 2 in the
                    // same way.
                    string slaveCache2 = zone2.configurations.slaveFolderName;
                    if (zone2.configurations.slaveFolderName.EndsWith("A1"))
                    {
                        zone2.configurations.slaveFolderName = zone2.configurations.slaveFolderName.Replace("A1", "A2");
                        zone2.properties.serial = zone2.properties.serial.Replace("A1", "A2");
                    }
                    else if (zone2.configurations.slaveFolderName.EndsWith("B1"))
                    {
                        zone2.configurations.slaveFolderName = zone2.configurations.slaveFolderName.Replace("B1", "B2");
                        zone2.properties.serial = zone2.properties.serial.Replace("B1", "B2");
                    }
                    else if (zone2.configurations.slaveFolderName.EndsWith("C1"))
                    {
                        zone2.configurations.slaveFolderName = zone2.configurations.slaveFolderName.Replace("C1", "C2");
                        zone2.properties.serial = zone2.properties.serial.Replace("C1", "C2");
                    }
                    else if (zone2.configurations.slaveFolderName.EndsWith("D1"))
                    {
                        zone2.configurations.slaveFolderName = zone2.configurations.slaveFolderName.Replace("D1", "D2");
                        zone2.properties.serial = zone2.properties.serial.Replace("D1", "D2");
                    }

                    Helper_Utils.RenameDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + slaveCache2, Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + zone2.configurations.slaveFolderName, true);
                }

                // version.json is refreshed through the repository helper, with false for
                // placeholder folders and true otherwise; failures are reported without stopping.
                if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + zone1.configurations.slaveFolderName + "\\version.json"))
                {
                    if (zone1.configurations.slaveFolderName.Contains("XXX"))
                    {
                        // The check uses the corrected name, which still contains "XXX" after the
                        // suffix change.
                        if ((updateStatus = Repository.RepoManagement.Helper_UpdateSlaveX_VersionJson_FileAndFolder(zone1, false)) != string.Empty)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in updating slave A version.json: " + updateStatus.ToString(), "Failed to update", PromptAlertWindowButtonEnum.Continue);
                        }
                    }
                    else if ((updateStatus = Repository.RepoManagement.Helper_UpdateSlaveX_VersionJson_FileAndFolder(zone1, true)) != string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in updating slave A version.json: " + updateStatus.ToString(), "Failed to update", PromptAlertWindowButtonEnum.Continue);
                    }
                }
                if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + zone2.configurations.slaveFolderName + "\\version.json"))
                {
                    if (zone2.configurations.slaveFolderName.Contains("XXX"))
                    {
                        if ((updateStatus = Repository.RepoManagement.Helper_UpdateSlaveX_VersionJson_FileAndFolder(zone2, false)) != string.Empty)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in updating slave B version.json: " + updateStatus.ToString(), "Failed to update", PromptAlertWindowButtonEnum.Continue);
                        }
                    }
                    else if ((updateStatus = Repository.RepoManagement.Helper_UpdateSlaveX_VersionJson_FileAndFolder(zone2, true)) != string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in updating slave B version.json: " + updateStatus.ToString(), "Failed to update", PromptAlertWindowButtonEnum.Continue);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a File.Move clash or a missing folder, stops the swap
                // where it is, so files may be left split between the folders and temp; the
                // message is returned after a popup.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error during swapping wallpanel. Error is: " + ex.Message.ToString(), "Failed to swap wallpanels", PromptAlertWindowButtonEnum.Continue);
                return "ERROR: " + ex.Message.ToString();
            }

            // Empty after a completed swap, even if a slave.cfg or version.json update reported a
            // popup.
            return string.Empty;
        }

        /// <summary>
        /// Same exchange as the slot 1 and 2 routine, applied to slots 3 and 4 of the chosen zone;
        /// placeholder suffixes are corrected between labels 3 and 4, e.g. zone1's "…B4" becomes
        /// "…B3".
        /// </summary>
        public static string Helper_SwapWallpanelAssignmentAndPerformSlaveUpdate_WP3AndWP4(int zoneIndex)
        {
            Repository.RepoConfig.ZoneX_WallpanelY zone1, zone2;

            // zoneIndex 0 to 3 selects zone A to D; only the third and fourth wallpanels of that
            // zone are involved.
            switch (zoneIndex)
            {
                case 0:
                    zone1 = ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3;
                    zone2 = ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4;
                    break;
                case 1:
                    zone1 = ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3;
                    zone2 = ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4;
                    break;
                case 2:
                    zone1 = ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3;
                    zone2 = ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4;
                    break;
                case 3:
                    zone1 = ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3;
                    zone2 = ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4;
                    break;
                default:
                    return "ERROR: Invalid zone index. Zone index is: " + zoneIndex.ToString();
            }

            // Both panels must be present and of the same model before any file moves.
            if (zone1.properties.serial == "" || zone2.properties.serial == "")
            {
                return "ERROR: One of the wallpanel is not present.";
            }

            if (zone1.properties.model != zone2.properties.model)
            {
                return "ERROR: Wallpanel models are different.";
            }

            try
            {
                // Snapshots of both folders' files are taken before moving anything.
                string[] zone1ConfigArr = Directory.GetFiles(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + zone1.configurations.slaveFolderName);
                string[] zone2ConfigArr = Directory.GetFiles(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + zone2.configurations.slaveFolderName);

                // Same temp folder under the slave folder as the slot 1 and 2 swap, so the two
                // swaps must not run at the same time.
                string tempFolderPath = Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + "temp\\";
                if (!Directory.Exists(tempFolderPath))
                {
                    Directory.CreateDirectory(tempFolderPath);
                }

                // Identity files stay put; only the other files of zone1 are parked in temp.
                foreach (string file in zone1ConfigArr)
                {
                    if (!file.Contains("slave.cfg") && !file.Contains("version.json"))
                    {
                        string destFilePath = Path.Combine(tempFolderPath + Path.GetFileName(file));
                        File.Move(file, destFilePath);
                    }
                }
                foreach (string file in zone2ConfigArr)
                {
                    if (!file.Contains("slave.cfg") && !file.Contains("version.json"))
                    {
                        string destFilePath = Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + zone1.configurations.slaveFolderName + "\\" + Path.GetFileName(file);
                        File.Move(file, destFilePath);
                    }
                }
                // The parked files go into zone2's folder, completing the file exchange.
                foreach (string file in Directory.GetFiles(tempFolderPath))
                {
                    if (!file.Contains("slave.cfg") && !file.Contains("version.json"))
                    {
                        string destFilePath = Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + zone2.configurations.slaveFolderName + "\\" + Path.GetFileName(file);
                        File.Move(file, destFilePath);
                    }
                }
                Directory.Delete(tempFolderPath, true);

                string updateStatus = string.Empty;
                // slave.cfg updates run for each zone whose folder has one, reporting but not
                // stopping on failure.
                if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + zone1.configurations.slaveFolderName + "\\slave.cfg"))
                {
                    if ((updateStatus = Repository.RepoManagement.Helper_UpdateSlaveX_SlaveCfg_FileAndFolder(zone1)) != string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in updating slave A config: " + updateStatus.ToString(), "Failed to update", PromptAlertWindowButtonEnum.Continue);
                    }
                }
                if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + zone2.configurations.slaveFolderName + "\\slave.cfg"))
                {
                    if ((updateStatus = Repository.RepoManagement.Helper_UpdateSlaveX_SlaveCfg_FileAndFolder(zone2)) != string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in updating slave B config: " + updateStatus.ToString(), "Failed to update", PromptAlertWindowButtonEnum.Continue);
                    }
                }


                // The slot records trade folder names and reload properties from disk, as in the
                // slot 1 and 2 swap.
                Repository.RepoConfig.ZoneX_WallpanelY tempZone = new Repository.RepoConfig.ZoneX_WallpanelY();
                tempZone.configurations.slaveFolderName = zone2.configurations.slaveFolderName;
                tempZone.properties = Helper_GetWallpanelXPropertiesFromSlaveFolder(zone2.configurations.slaveFolderName);
                zone2.configurations.slaveFolderName = zone1.configurations.slaveFolderName;
                zone2.properties = Helper_GetWallpanelXPropertiesFromSlaveFolder(zone1.configurations.slaveFolderName);
                zone1.configurations.slaveFolderName = tempZone.configurations.slaveFolderName;
                zone1.properties = Helper_GetWallpanelXPropertiesFromSlaveFolder(tempZone.configurations.slaveFolderName);

                // Placeholder folders are renamed so their suffix matches the new slot: zone1's
                // "…A4" becomes "…A3" and zone2's "…A3" becomes "…A4".
                if (zone1.configurations.slaveFolderName.Contains("XXX") && zone2.configurations.slaveFolderName.Contains("XXX"))
                {
                    // Both placeholders: the directories trade names through "temp" in three
                    // renames, as in the slot 1 and 2 swap.
                    string slaveCache1 = zone1.configurations.slaveFolderName, slaveCache2 = zone2.configurations.slaveFolderName;
                    if (zone1.configurations.slaveFolderName.EndsWith("A4"))
                    {
                        zone1.configurations.slaveFolderName = zone1.configurations.slaveFolderName.Replace("A4", "A3");
                        zone1.properties.serial = zone1.properties.serial.Replace("A4", "A3");
                    }
                    else if (zone1.configurations.slaveFolderName.EndsWith("B4"))
                    {
                        zone1.configurations.slaveFolderName = zone1.configurations.slaveFolderName.Replace("B4", "B3");
                        zone1.properties.serial = zone1.properties.serial.Replace("B4", "B3");
                    }
                    else if (zone1.configurations.slaveFolderName.EndsWith("C4"))
                    {
                        zone1.configurations.slaveFolderName = zone1.configurations.slaveFolderName.Replace("C4", "C3");
                        zone1.properties.serial = zone1.properties.serial.Replace("C4", "C3");
                    }
                    else if (zone1.configurations.slaveFolderName.EndsWith("D4"))
                    {
                        zone1.configurations.slaveFolderName = zone1.configurations.slaveFolderName.Replace("D4", "D3");
                        zone1.properties.serial = zone1.properties.serial.Replace("D4", "D3");
                    }

                    if (zone2.configurations.slaveFolderName.EndsWith("A3"))
                    {
                        zone2.configurations.slaveFolderName = zone2.configurations.slaveFolderName.Replace("A3", "A4");
                        zone2.properties.serial = zone2.properties.serial.Replace("A3", "A4");
                    }
                    else if (zone2.configurations.slaveFolderName.EndsWith("B3"))
                    {
                        zone2.configurations.slaveFolderName = zone2.configurations.slaveFolderName.Replace("B3", "B4");
                        zone2.properties.serial = zone2.properties.serial.Replace("B3", "B4");
                    }
                    else if (zone2.configurations.slaveFolderName.EndsWith("C3"))
                    {
                        zone2.configurations.slaveFolderName = zone2.configurations.slaveFolderName.Replace("C3", "C4");
                        zone2.properties.serial = zone2.properties.serial.Replace("C3", "C4");
                    }
                    else if (zone2.configurations.slaveFolderName.EndsWith("D3"))
                    {
                        zone2.configurations.slaveFolderName = zone2.configurations.slaveFolderName.Replace("D3", "D4");
                        zone2.properties.serial = zone2.properties.serial.Replace("D3", "D4");
                    }

                    // The temp name is free again because the folder used for the file moves was
                    // deleted above.
                    string sourceDirName = Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + "temp";
                    Helper_Utils.RenameDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + slaveCache1, sourceDirName, true);
                    Helper_Utils.RenameDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + slaveCache2, Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + slaveCache1, true);
                    Helper_Utils.RenameDirectory(sourceDirName, Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + slaveCache2, true);
                }
                else if (zone1.configurations.slaveFolderName.Contains("XXX"))
                {
                    // Only zone1 is a placeholder; its folder is renamed from suffix 4 to 3.
                    string slaveCache1 = zone1.configurations.slaveFolderName;
                    if (zone1.configurations.slaveFolderName.EndsWith("A4"))
                    {
                        zone1.configurations.slaveFolderName = zone1.configurations.slaveFolderName.Replace("A4", "A3");
                        zone1.properties.serial = zone1.properties.serial.Replace("A4", "A3");
                    }
                    else if (zone1.configurations.slaveFolderName.EndsWith("B4"))
                    {
                        zone1.configurations.slaveFolderName = zone1.configurations.slaveFolderName.Replace("B4", "B3");
                        zone1.properties.serial = zone1.properties.serial.Replace("B4", "B3");
                    }
                    else if (zone1.configurations.slaveFolderName.EndsWith("C4"))
                    {
                        zone1.configurations.slaveFolderName = zone1.configurations.slaveFolderName.Replace("C4", "C3");
                        zone1.properties.serial = zone1.properties.serial.Replace("C4", "C3");
                    }
                    else if (zone1.configurations.slaveFolderName.EndsWith("D4"))
                    {
                        zone1.configurations.slaveFolderName = zone1.configurations.slaveFolderName.Replace("D4", "D3");
                        zone1.properties.serial = zone1.properties.serial.Replace("D4", "D3");
                    }

                    Helper_Utils.RenameDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + slaveCache1, Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + zone1.configurations.slaveFolderName, true);
                }
                else if (zone2.configurations.slaveFolderName.Contains("XXX"))
                {
                    // Only zone2 is a placeholder; its folder is renamed from suffix 3 to 4.
                    string slaveCache2 = zone2.configurations.slaveFolderName;
                    if (zone2.configurations.slaveFolderName.EndsWith("A3"))
                    {
                        zone2.configurations.slaveFolderName = zone2.configurations.slaveFolderName.Replace("A3", "A4");
                        zone2.properties.serial = zone2.properties.serial.Replace("A3", "A4");
                    }
                    else if (zone2.configurations.slaveFolderName.EndsWith("B3"))
                    {
                        zone2.configurations.slaveFolderName = zone2.configurations.slaveFolderName.Replace("B3", "B4");
                        zone2.properties.serial = zone2.properties.serial.Replace("B3", "B4");
                    }
                    else if (zone2.configurations.slaveFolderName.EndsWith("C3"))
                    {
                        zone2.configurations.slaveFolderName = zone2.configurations.slaveFolderName.Replace("C3", "C4");
                        zone2.properties.serial = zone2.properties.serial.Replace("C3", "C4");
                    }
                    else if (zone2.configurations.slaveFolderName.EndsWith("D3"))
                    {
                        zone2.configurations.slaveFolderName = zone2.configurations.slaveFolderName.Replace("D3", "D4");
                        zone2.properties.serial = zone2.properties.serial.Replace("D3", "D4");
                    }

                    Helper_Utils.RenameDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + slaveCache2, Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + zone2.configurations.slaveFolderName, true);
                }

                // version.json refresh: false for placeholder folders, true for the others, with
                // failures shown in a popup.
                if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + zone1.configurations.slaveFolderName + "\\version.json"))
                {
                    if (zone1.configurations.slaveFolderName.Contains("XXX"))
                    {
                        if ((updateStatus = Repository.RepoManagement.Helper_UpdateSlaveX_VersionJson_FileAndFolder(zone1, false)) != string.Empty)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in updating slave A version.json: " + updateStatus.ToString(), "Failed to update", PromptAlertWindowButtonEnum.Continue);
                        }
                    }
                    else if ((updateStatus = Repository.RepoManagement.Helper_UpdateSlaveX_VersionJson_FileAndFolder(zone1, true)) != string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in updating slave A version.json: " + updateStatus.ToString(), "Failed to update", PromptAlertWindowButtonEnum.Continue);
                    }
                }
                if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + zone2.configurations.slaveFolderName + "\\version.json"))
                {
                    if (zone2.configurations.slaveFolderName.Contains("XXX"))
                    {
                        if ((updateStatus = Repository.RepoManagement.Helper_UpdateSlaveX_VersionJson_FileAndFolder(zone2, false)) != string.Empty)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in updating slave B version.json: " + updateStatus.ToString(), "Failed to update", PromptAlertWindowButtonEnum.Continue);
                        }
                    }
                    else if ((updateStatus = Repository.RepoManagement.Helper_UpdateSlaveX_VersionJson_FileAndFolder(zone2, true)) != string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in updating slave B version.json: " + updateStatus.ToString(), "Failed to update", PromptAlertWindowButtonEnum.Continue);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception leaves the swap partly done at the point of failure and returns
                // "ERROR: " plus the message.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error during swapping wallpanel. Error is: " + ex.Message.ToString(), "Failed to swap wallpanels", PromptAlertWindowButtonEnum.Continue);
                return "ERROR: " + ex.Message.ToString();
            }

            return string.Empty;
        }
    }
}
