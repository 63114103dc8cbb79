/*
 * Writes a wallpanel's configuration files into a folder named by its serial number under the
 * application's roaming data path, with one public method per device type. Five of the methods
 * build button, LED, encoder and version objects through the Helper_Generate...Config methods,
 * serialize each one with Newtonsoft.Json and write it to its own file. The WPBT method instead
 * writes a plain-text key=value file from the control's Bluetooth inputs, plus the same version
 * file. Each write has its own try block, so a failure shows an alert, adds an "ERROR:" line to
 * the returned status and still lets the remaining files be written. The version file reads the
 * shared fields WallpanelZoneX, AccJSONVersion and gZoneX_WallpanelY, which must be filled in
 * before any of these methods runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using PelteNia.Usercontrols;

namespace PelteNia.Usercontrols
{
    public partial class WPXXUserControl : UserControl
    {
        #region Generate_WP4R_Config_Files
        /// <summary>
        /// Builds the WP4R file set: five button files, six LED files, one encoder file and
        /// version.json, all in the serial-number folder. It returns an empty string when every
        /// write succeeds, otherwise one "ERROR: ..." line ending in "\n" for each failed file.
        /// Exceptions raised while building the folder path, creating the directory or generating a
        /// config object are not caught here and reach the caller.
        /// </summary>
        public string Helper_GenerateWP4RConfigurationFiles(int configVersionNumber, string serialNumber)
        {
            // This stays empty unless a catch block appends to it, so callers can treat an empty
            // result as full success.
            string status = string.Empty;

            // Files to generate
            string[] filename_BtnX = { "btn1.json", "btn2.json", "btn3.json", "btn4.json", "btnenc.json" };
            // The position of a name in the button array above is the index passed to the
            // generator: i = 4 builds the fifth button config and writes it as btnenc.json. Only
            // the first encoder entry is used, always with index 0.
            string[] filename_EncX = { "enc.json" };
            // LED indexes run from 0 to 5: led_mute.json gets index 4 and led_bg.json gets index
            // 5. Reordering these names changes which generated config ends up in which file.
            string[] filename_LedX = { "led1.json", "led2.json", "led3.json", "led4.json", "led_mute.json", "led_bg.json" };
            string[] filename_Version = { "version.json" };

            // Folder path
            String folderPath = Path.Combine(PelteNia.Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), $"slaves\\{serialNumber}");

            // Create directory
            Directory.CreateDirectory(folderPath);

            // Generate Button' config file
            for (int i = 0; i < filename_BtnX.Length; i++)
            {
                // Generate configuration classes
                var btnXConfig = Helper_GenerateButtonXConfig(i, PelteNia.Repository.RemoteControlEnumType.WP4R);


                // The try covers opening the file, converting the object to JSON and writing it.
                // An exception from any of these steps, not only from I/O, is reported as a
                // failure for this file, and the loop then moves on to the next index.
                try
                {
                    // StreamWriter(string) creates the file or overwrites it, and writes UTF-8
                    // without a byte order mark. The path is joined with a literal backslash, so
                    // it follows Windows path syntax.
                    using (StreamWriter file = new StreamWriter(folderPath + "\\" + filename_BtnX[i]))
                    {
                        // Generate Json string
                        var jsonData = Newtonsoft.Json.Linq.JObject.FromObject(btnXConfig);

                        ((Newtonsoft.Json.Linq.JObject)jsonData["Btn"]).Remove("Chime");

                        // Going through a JObject, instead of serializing directly as the LED and
                        // encoder files do, lets the "Chime" property be removed from the nested
                        // "Btn" object before output. The cast expects "Btn" to serialize to a
                        // JSON object; anything else throws and is caught below. Formatting.None
                        // keeps the text on one line, the same compact form
                        // JsonConvert.SerializeObject produces by default.
                        var JSONstring = jsonData.ToString(Formatting.None);

                        // Write a line to the file
                        file.Write(JSONstring);

                        // Flush the buffer to close the file handler
                        file.Close();
                    }
                }
                catch (Exception ex)
                {
                    // One alert is shown for each failed file, so several failures in one call
                    // produce several alerts.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                    // The same message is kept in status with an "ERROR:" prefix and a trailing
                    // newline, so the caller receives every failure as a line of one string.
                    status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
                }
            }


            // Generate LEDX' config file
            for (int i = 0; i < filename_LedX.Length; i++)
            {
                // Generate configuration classes
                var ledXConfig = Helper_GenerateLedXConfig(i, PelteNia.Repository.RemoteControlEnumType.WP4R);

                // LED files get the same per-file handling as buttons: one failing LED file does
                // not stop the later ones.
                try
                {
                    // LED configs are serialized directly, so every property of the generated
                    // object is written, and nothing is removed as it is for buttons.
                    using (StreamWriter file = new StreamWriter(folderPath + "\\" + filename_LedX[i]))
                    {
                        // Generate Json string
                        var JSONstring = JsonConvert.SerializeObject(ledXConfig);

                        // Write a line to the file
                        file.Write(JSONstring);

                        // Flush the buffer to close the file handler
                        file.Close();
                    }
                }
                catch (Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                    status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
                }
            }


            // Generate ENCX' config file
            var encXConfig = Helper_GenerateEncoderXConfig(0, PelteNia.Repository.RemoteControlEnumType.WP4R);

            // The encoder file is written once, outside any loop, from index 0.
            try
            {
                // The encoder object is written in full; unlike the button files, no property is
                // taken out of it.
                using (StreamWriter file = new StreamWriter(folderPath + "\\" + filename_EncX[0]))
                {
                    // Generate Json string
                    var JSONstring = JsonConvert.SerializeObject(encXConfig);

                    // Write a line to the file
                    file.Write(JSONstring);

                    // Flush the buffer to close the file handler
                    file.Close();
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
            }


            // Generate VERSION file
            var versionConfig = Helper_GenerateVersionConfig(WallpanelZoneX, AccJSONVersion, configVersionNumber, Assembly.GetExecutingAssembly().GetName().Version.ToString(3), gZoneX_WallpanelY.properties.name, gZoneX_WallpanelY.properties.serial, gZoneX_WallpanelY.properties.app, gZoneX_WallpanelY.properties.boot, gZoneX_WallpanelY.properties.model);

            try
            {
                // The serialNumber argument only names the folder. The serial written inside
                // version.json comes from gZoneX_WallpanelY.properties.serial, and nothing here
                // checks that the two match.
                using (StreamWriter file = new StreamWriter(folderPath + "\\" + "version.json"))
                {
                    // Generate Json string
                    var JSONstring = JsonConvert.SerializeObject(versionConfig);

                    // Write a line to the file
                    file.Write(JSONstring);

                    // Flush the buffer to close the file handler
                    file.Close();
                }
            }
            catch (Exception ex)
            {
                // A failed version file is reported the same way as the others, and the files
                // written earlier in this call stay on disk.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
            }

            // The status is returned even when every file failed; a write error never makes this
            // method throw.
            return status;
        }

        #endregion

        #region Generate_WPVOL_Config_Files

        /// <summary>
        /// WPVOL produces the same thirteen files, with the same names, as WP4R. Only the
        /// RemoteControlEnumType passed to each generator is different, so any difference in
        /// content comes from those generators.
        /// </summary>
        public string Helper_GenerateWPVOLConfigurationFiles(int configVersionNumber, string serialNumber)
        {
            string status = string.Empty;

            // Files to generate
            string[] filename_BtnX = { "btn1.json", "btn2.json", "btn3.json", "btn4.json", "btnenc.json" };
            // The file-name lists here match WP4R entry for entry, so a change to the file layout
            // has to be made in both methods.
            string[] filename_EncX = { "enc.json" };
            string[] filename_LedX = { "led1.json", "led2.json", "led3.json", "led4.json", "led_mute.json", "led_bg.json" };
            string[] filename_Version = { "version.json" };

            // Folder path
            String folderPath = Path.Combine(PelteNia.Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), $"slaves\\{serialNumber}");

            // Create directory
            Directory.CreateDirectory(folderPath);

            // Generate Button' config file
            for (int i = 0; i < filename_BtnX.Length; i++)
            {
                // Generate configuration classes
                var btnXConfig = Helper_GenerateButtonXConfig(i, PelteNia.Repository.RemoteControlEnumType.WPVOL);


                // Each button config is created before this try opens its file. An exception from
                // Helper_GenerateButtonXConfig is therefore outside the catch and ends the whole
                // method.
                try
                {
                    // Files left in the same serial folder by an earlier run are overwritten.
                    // Files whose names are no longer in these lists are left in place, because
                    // nothing here deletes them.
                    using (StreamWriter file = new StreamWriter(folderPath + "\\" + filename_BtnX[i]))
                    {
                        // Generate Json string
                        var jsonData = Newtonsoft.Json.Linq.JObject.FromObject(btnXConfig);

                        ((Newtonsoft.Json.Linq.JObject)jsonData["Btn"]).Remove("Chime");

                        // "Chime" is removed only from the JObject copy; btnXConfig itself is not
                        // changed by the removal.
                        var JSONstring = jsonData.ToString(Formatting.None);

                        // Write a line to the file
                        file.Write(JSONstring);

                        // Flush the buffer to close the file handler
                        file.Close();
                    }
                }
                catch (Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                    status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
                }
            }


            // Generate LEDX' config file
            for (int i = 0; i < filename_LedX.Length; i++)
            {
                // Generate configuration classes
                var ledXConfig = Helper_GenerateLedXConfig(i, PelteNia.Repository.RemoteControlEnumType.WPVOL);

                // LED configs use plain SerializeObject, so with default settings even null
                // properties of the generated object appear in the file.
                try
                {
                    using (StreamWriter file = new StreamWriter(folderPath + "\\" + filename_LedX[i]))
                    {
                        // Generate Json string
                        var JSONstring = JsonConvert.SerializeObject(ledXConfig);

                        // Write a line to the file
                        file.Write(JSONstring);

                        // Flush the buffer to close the file handler
                        file.Close();
                    }
                }
                catch (Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                    status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
                }
            }


            // Generate ENCX' config file
            var encXConfig = Helper_GenerateEncoderXConfig(0, PelteNia.Repository.RemoteControlEnumType.WPVOL);

            // For WPVOL too, enc.json is the only encoder file and is generated with index 0.
            try
            {
                using (StreamWriter file = new StreamWriter(folderPath + "\\" + filename_EncX[0]))
                {
                    // Generate Json string
                    var JSONstring = JsonConvert.SerializeObject(encXConfig);

                    // Write a line to the file
                    file.Write(JSONstring);

                    // Flush the buffer to close the file handler
                    file.Close();
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
            }


            // Generate VERSION file
            var versionConfig = Helper_GenerateVersionConfig(WallpanelZoneX, AccJSONVersion, configVersionNumber, Assembly.GetExecutingAssembly().GetName().Version.ToString(3), gZoneX_WallpanelY.properties.name, gZoneX_WallpanelY.properties.serial, gZoneX_WallpanelY.properties.app, gZoneX_WallpanelY.properties.boot, gZoneX_WallpanelY.properties.model);

            try
            {
                // version.json is written last, after all the button, LED and encoder files.
                using (StreamWriter file = new StreamWriter(folderPath + "\\" + "version.json"))
                {
                    // Generate Json string
                    var JSONstring = JsonConvert.SerializeObject(versionConfig);

                    // Write a line to the file
                    file.Write(JSONstring);

                    // Flush the buffer to close the file handler
                    file.Close();
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
            }

            return status;
        }

        #endregion

        #region Generate_WPBT_Config_Files

        /// <summary>
        /// WPBT writes only two files: bt.cfg, a plain-text file built from the control's Bluetooth
        /// inputs, and the same version.json as the other device types.
        /// Helper_GenerateVersionConfig is the only generator it calls.
        /// </summary>
        public string Helper_GenerateWPBTConfigurationFiles(int configVersionNumber, string serialNumber)
        {
            string status = string.Empty;

            // Files to generate
            string[] filename_Version = { "version.json" };

            // Folder path
            String folderPath = Path.Combine(PelteNia.Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), $"slaves\\{serialNumber}");

            // Create directory
            Directory.CreateDirectory(folderPath);

            // Generate Bluetooth config file
            try
            {
                // The Bluetooth values are read straight from WPF controls, so this method must
                // run on the thread that owns them. Reading them from another thread throws, and
                // that is reported here as a write failure.
                using (StreamWriter file = new StreamWriter(folderPath + "\\" + "bt.cfg"))
                {
                    // Lines starting with "#" form a header. The date and time use the current
                    // culture's long formats, so the header text depends on the machine's regional
                    // settings.
                    file.WriteLine($"# This is a configuration file for an Example Audio product");
                    file.WriteLine($"# Device: WPBT");
                    file.WriteLine($"# Date:   {DateTime.Now.ToLongDateString()}");
                    file.WriteLine($"# Time:   {DateTime.Now.ToLongTimeString()}");
                    file.WriteLine($"#----------------------------------------------------------------------------------------");
                    file.WriteLine($"# WARNING: Modifying this configuration incorrectly could prevent the device working");
                    // BT_ENABLED and STEREO_ENABLED are fixed values; only the keys written
                    // between them come from the UI.
                    file.WriteLine($"BT_ENABLED=TRUE");
                    // The name is written between double quotes, while the PIN below is written
                    // without quotes.
                    file.WriteLine($"BT_NAME=\"{textbox_bluetoothName.Text.ToString()}\"");
                    // IsChecked is a nullable bool. True and false become "TRUE" and "FALSE", and
                    // an indeterminate (null) toggle gives an empty value, as in "PIN_ENABLED=".
                    file.WriteLine($"PIN_ENABLED={toggle_requirePIN.IsChecked.ToString().ToUpper()}");
                    file.WriteLine($"PIN={textbox_bluetoothPIN.Text.ToString()}");
                    // The same nullable-bool-to-upper-case conversion applies here and to the
                    // pairing timeout flag below.
                    file.WriteLine($"PHONE_ENABLED={toggle_supportPhoneCalling.IsChecked.ToString().ToUpper()}");
                    file.WriteLine($"PAIRING_TIMEOUT_ENABLED={toggle_pairingMode.IsChecked.ToString().ToUpper()}");
                    // The up-down control's current value is written as text; upper-casing has no
                    // effect on a plain number.
                    file.WriteLine($"TIMEOUT_PERIOD={upDown_TimeoutPeriod.Value.ToString().ToUpper()}");
                    // Writes "f" when the always-forget radio button is checked and "7" otherwise.
                    // .Value throws if IsChecked is null, and that exception goes to the catch
                    // below.
                    file.WriteLine($"PAIRING_MODE={(radioButton_mode_alwaysforget.IsChecked.Value ? "f" : "7")}");
                    file.WriteLine($"STEREO_ENABLED=FALSE");
                    file.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors from reading any control or from writing the file land here, and
                // version.json is still attempted afterwards.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
            }

            // Generate VERSION file
            var versionConfig = Helper_GenerateVersionConfig(WallpanelZoneX, AccJSONVersion, configVersionNumber, Assembly.GetExecutingAssembly().GetName().Version.ToString(3), gZoneX_WallpanelY.properties.name, gZoneX_WallpanelY.properties.serial, gZoneX_WallpanelY.properties.app, gZoneX_WallpanelY.properties.boot, gZoneX_WallpanelY.properties.model);

            try
            {
                // This version.json uses the same inputs as the JSON device methods, and it is
                // written after bt.cfg.
                using (StreamWriter file = new StreamWriter(folderPath + "\\" + "version.json"))
                {
                    // Generate Json string
                    var JSONstring = JsonConvert.SerializeObject(versionConfig);

                    // Write a line to the file
                    file.Write(JSONstring);

                    // Flush the buffer to close the file handler
                    file.Close();
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
            }

            // The return value follows the same rule as the other methods, and it can hold at most
            // two error lines here because only two files are written.
            return status;
        }

        #endregion

        #region Generate_WP4S_Config_Files
        /// <summary>
        /// WP4S writes four button files, four LED files and version.json, with no encoder file and
        /// no btnenc, led_mute or led_bg entries. Its folder is
        /// GET_Path_AppRoamingSlaveFolderPath() with the serial number appended directly, and
        /// Path.Combine on that one-element array returns it unchanged. Any separator therefore has
        /// to come from the returned path: "X\\" with serial "123" gives "X\\123", while "X" would
        /// give "X123".
        /// </summary>
        public string Helper_GenerateWP4SConfigurationFiles(int configVersionNumber, string serialNumber)
        {
            string status = string.Empty;

            // Files to generate
            string[] filename_BtnX = { "btn1.json", "btn2.json", "btn3.json", "btn4.json" };
            // Button and LED indexes both run from 0 to 3 here, so the generators are never asked
            // for index 4 or 5 for this device type.
            string[] filename_LedX = { "led1.json", "led2.json", "led3.json", "led4.json" };
            string[] filename_Version = { "version.json" };

            // Folder path
			String folderPath = Path.Combine(new string[] {$"{Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath()}{serialNumber}"});

            // Create directory
            Directory.CreateDirectory(folderPath);

            // Generate Button' config file
            for (int i = 0; i < filename_BtnX.Length; i++)
            {
                // Generate configuration classes
                var btnXConfig = Helper_GenerateButtonXConfig(i, PelteNia.Repository.RemoteControlEnumType.WP4S);

                // For WP4S, btn1.json to btn4.json take indexes 0 to 3; there is no fifth button
                // file.
                try
                {
                    using (StreamWriter file = new StreamWriter(folderPath + "\\" + filename_BtnX[i]))
                    {
                        // Generate Json string
                        var jsonData = Newtonsoft.Json.Linq.JObject.FromObject(btnXConfig);

                        ((Newtonsoft.Json.Linq.JObject)jsonData["Btn"]).Remove("Chime");

                        var JSONstring = jsonData.ToString(Formatting.None);

                        // Write a line to the file
                        file.Write(JSONstring);

                        // Flush the buffer to close the file handler
                        file.Close();
					}
                }
                catch (Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                    status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
                }
            }


            // Generate LEDX' config file
            for (int i = 0; i < filename_LedX.Length; i++)
            {
                // Generate configuration classes
                var ledXConfig = Helper_GenerateLedXConfig(i, PelteNia.Repository.RemoteControlEnumType.WP4S);

                try
                {
                    using (StreamWriter file = new StreamWriter(folderPath + "\\" + filename_LedX[i]))
                    {
                        // Generate Json string
                        var JSONstring = JsonConvert.SerializeObject(ledXConfig);

                        // Write a line to the file
                        file.Write(JSONstring);

                        // Flush the buffer to close the file handler
                        file.Close();
                    }
                }
                catch (Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                    status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
                }
            }



            // Generate VERSION file
            var versionConfig = Helper_GenerateVersionConfig(WallpanelZoneX, AccJSONVersion, configVersionNumber, Assembly.GetExecutingAssembly().GetName().Version.ToString(3), gZoneX_WallpanelY.properties.name, gZoneX_WallpanelY.properties.serial, gZoneX_WallpanelY.properties.app, gZoneX_WallpanelY.properties.boot, gZoneX_WallpanelY.properties.model);

            // version.json is built from the same inputs for every device type, so a change to
            // Helper_GenerateVersionConfig affects all six methods.
            try
            {
                using (StreamWriter file = new StreamWriter(folderPath + "\\" + "version.json"))
                {
                    // Generate Json string
                    var JSONstring = JsonConvert.SerializeObject(versionConfig);

                    // Write a line to the file
                    file.Write(JSONstring);

                    // Flush the buffer to close the file handler
                    file.Close();
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
            }

            return status;
        }

        #endregion

        #region Generate_WP4S_EU_Config_Files
        /// <summary>
        /// WP4S_EU matches WP4S in files, folder and order. The only difference is the WP4S_EU
        /// value passed to the button and LED generators.
        /// </summary>
        public string Helper_GenerateWP4S_EUConfigurationFiles(int configVersionNumber, string serialNumber)
        {
            string status = string.Empty;

            // Files to generate
            string[] filename_BtnX = { "btn1.json", "btn2.json", "btn3.json", "btn4.json" };
            string[] filename_LedX = { "led1.json", "led2.json", "led3.json", "led4.json" };
            string[] filename_Version = { "version.json" };

            // Folder path
            String folderPath = Path.Combine(new string[] { $"{Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath()}{serialNumber}" });

            // Create directory
            Directory.CreateDirectory(folderPath);

            // Generate Button' config file
            for (int i = 0; i < filename_BtnX.Length; i++)
            {
                // Generate configuration classes
                var btnXConfig = Helper_GenerateButtonXConfig(i, PelteNia.Repository.RemoteControlEnumType.WP4S_EU);


                // If btn2.json fails, for example, btn3.json and btn4.json are still written, and
                // the status gains one line for that failure.
                try
                {
                    using (StreamWriter file = new StreamWriter(folderPath + "\\" + filename_BtnX[i]))
                    {
                        // Generate Json string
                        var jsonData = Newtonsoft.Json.Linq.JObject.FromObject(btnXConfig);

                        ((Newtonsoft.Json.Linq.JObject)jsonData["Btn"]).Remove("Chime");

                        var JSONstring = jsonData.ToString(Formatting.None);

                        // Write a line to the file
                        file.Write(JSONstring);

                        // Flush the buffer to close the file handler
                        file.Close();
                    }
                }
                catch (Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                    status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
                }
            }


            // Generate LEDX' config file
            for (int i = 0; i < filename_LedX.Length; i++)
            {
                // Generate configuration classes
                var ledXConfig = Helper_GenerateLedXConfig(i, PelteNia.Repository.RemoteControlEnumType.WP4S_EU);

                // LED configs for WP4S_EU use indexes 0 to 3 only, matching led1.json to
                // led4.json.
                try
                {
                    using (StreamWriter file = new StreamWriter(folderPath + "\\" + filename_LedX[i]))
                    {
                        // Generate Json string
                        var JSONstring = JsonConvert.SerializeObject(ledXConfig);

                        // Write a line to the file
                        file.Write(JSONstring);

                        // Flush the buffer to close the file handler
                        file.Close();
                    }
                }
                catch (Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                    status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
                }
            }



            // Generate VERSION file
            var versionConfig = Helper_GenerateVersionConfig(WallpanelZoneX, AccJSONVersion, configVersionNumber, Assembly.GetExecutingAssembly().GetName().Version.ToString(3), gZoneX_WallpanelY.properties.name, gZoneX_WallpanelY.properties.serial, gZoneX_WallpanelY.properties.app, gZoneX_WallpanelY.properties.boot, gZoneX_WallpanelY.properties.model);

            try
            {
                using (StreamWriter file = new StreamWriter(folderPath + "\\" + "version.json"))
                {
                    // Generate Json string
                    var JSONstring = JsonConvert.SerializeObject(versionConfig);

                    // Write a line to the file
                    file.Write(JSONstring);

                    // Flush the buffer to close the file handler
                    file.Close();
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
            }

            return status;
        }

        #endregion

        #region Generate_WP4M_Config_Files
        /// <summary>
        /// WP4M uses the same four-button, four-LED and version layout and the same folder rule as
        /// WP4S, passing WP4M to the button and LED generators.
        /// </summary>
        public string Helper_GenerateWP4MConfigurationFiles(int configVersionNumber, string serialNumber)
        {
            string status = string.Empty;

            // Files to generate
            string[] filename_BtnX = { "btn1.json", "btn2.json", "btn3.json", "btn4.json" };
            string[] filename_LedX = { "led1.json", "led2.json", "led3.json", "led4.json" };
            string[] filename_Version = { "version.json" };

            // Folder path
            String folderPath = Path.Combine(new string[] { $"{Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath()}{serialNumber}" });

            // Create directory
            Directory.CreateDirectory(folderPath);

            // Generate Button' config file
            for (int i = 0; i < filename_BtnX.Length; i++)
            {
                // Generate configuration classes
                var btnXConfig = Helper_GenerateButtonXConfig(i, PelteNia.Repository.RemoteControlEnumType.WP4M);

                // Only the button config is generated outside this try; serializing and writing it
                // are inside, so those failures are reported rather than thrown.
                try
                {
                    using (StreamWriter file = new StreamWriter(folderPath + "\\" + filename_BtnX[i]))
                    {
                        // Generate Json string
                        var jsonData = Newtonsoft.Json.Linq.JObject.FromObject(btnXConfig);

                        ((Newtonsoft.Json.Linq.JObject)jsonData["Btn"]).Remove("Chime");

                        var JSONstring = jsonData.ToString(Formatting.None);

                        // Write a line to the file
                        file.Write(JSONstring);

                        // Flush the buffer to close the file handler
                        file.Close();
                    }
                }
                catch (Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                    status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
                }
            }


            // Generate LEDX' config file
            for (int i = 0; i < filename_LedX.Length; i++)
            {
                // Generate configuration classes
                var ledXConfig = Helper_GenerateLedXConfig(i, PelteNia.Repository.RemoteControlEnumType.WP4M);

                // One LED file failing still leaves the other three to be attempted.
                try
                {
                    using (StreamWriter file = new StreamWriter(folderPath + "\\" + filename_LedX[i]))
                    {
                        // Generate Json string
                        var JSONstring = JsonConvert.SerializeObject(ledXConfig);

                        // Write a line to the file
                        file.Write(JSONstring);

                        // Flush the buffer to close the file handler
                        file.Close();
                    }
                }
                catch (Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                    status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
                }
            }



            // Generate VERSION file
            var versionConfig = Helper_GenerateVersionConfig(WallpanelZoneX, AccJSONVersion, configVersionNumber, Assembly.GetExecutingAssembly().GetName().Version.ToString(3), gZoneX_WallpanelY.properties.name, gZoneX_WallpanelY.properties.serial, gZoneX_WallpanelY.properties.app, gZoneX_WallpanelY.properties.boot, gZoneX_WallpanelY.properties.model);

            try
            {
                using (StreamWriter file = new StreamWriter(folderPath + "\\" + "version.json"))
                {
                    // Generate Json string
                    var JSONstring = JsonConvert.SerializeObject(versionConfig);

                    // Write a line to the file
                    file.Write(JSONstring);

                    // Flush the buffer to close the file handler
                    file.Close();
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
            }

            return status;
        }

        #endregion

        #region Generate_WP4M_EU_Config_Files
        /// <summary>
        /// WP4M_EU matches WP4M in files, folder and order, and passes WP4M_EU to the button and
        /// LED generators.
        /// </summary>
        public string Helper_GenerateWP4M_EUConfigurationFiles(int configVersionNumber, string serialNumber)
        {
            string status = string.Empty;

            // Files to generate
            string[] filename_BtnX = { "btn1.json", "btn2.json", "btn3.json", "btn4.json" };
            string[] filename_LedX = { "led1.json", "led2.json", "led3.json", "led4.json" };
            string[] filename_Version = { "version.json" };

            // Folder path
            String folderPath = Path.Combine(new string[] { $"{Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath()}{serialNumber}" });

            // Create directory
            Directory.CreateDirectory(folderPath);

            // Generate Button' config file
            for (int i = 0; i < filename_BtnX.Length; i++)
            {
                // Generate configuration classes
                var btnXConfig = Helper_GenerateButtonXConfig(i, PelteNia.Repository.RemoteControlEnumType.WP4M_EU);

                // This loop runs four times and writes btn1.json to btn4.json, each with "Chime"
                // removed from its "Btn" object.
                try
                {
                    using (StreamWriter file = new StreamWriter(folderPath + "\\" + filename_BtnX[i]))
                    {
                        // Generate Json string
                        var jsonData = Newtonsoft.Json.Linq.JObject.FromObject(btnXConfig);

                        ((Newtonsoft.Json.Linq.JObject)jsonData["Btn"]).Remove("Chime");

                        var JSONstring = jsonData.ToString(Formatting.None);

                        // Write a line to the file
                        file.Write(JSONstring);

                        // Flush the buffer to close the file handler
                        file.Close();
                    }
                }
                catch (Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                    status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
                }
            }


            // Generate LEDX' config file
            for (int i = 0; i < filename_LedX.Length; i++)
            {
                // Generate configuration classes
                var ledXConfig = Helper_GenerateLedXConfig(i, PelteNia.Repository.RemoteControlEnumType.WP4M_EU);

                try
                {
                    using (StreamWriter file = new StreamWriter(folderPath + "\\" + filename_LedX[i]))
                    {
                        // Generate Json string
                        var JSONstring = JsonConvert.SerializeObject(ledXConfig);

                        // Write a line to the file
                        file.Write(JSONstring);

                        // Flush the buffer to close the file handler
                        file.Close();
                    }
                }
                catch (Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                    status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
                }
            }



            // Generate VERSION file
            var versionConfig = Helper_GenerateVersionConfig(WallpanelZoneX, AccJSONVersion, configVersionNumber, Assembly.GetExecutingAssembly().GetName().Version.ToString(3), gZoneX_WallpanelY.properties.name, gZoneX_WallpanelY.properties.serial, gZoneX_WallpanelY.properties.app, gZoneX_WallpanelY.properties.boot, gZoneX_WallpanelY.properties.model);

            try
            {
                using (StreamWriter file = new StreamWriter(folderPath + "\\" + "version.json"))
                {
                    // Generate Json string
                    var JSONstring = JsonConvert.SerializeObject(versionConfig);

                    // Write a line to the file
                    file.Write(JSONstring);

                    // Flush the buffer to close the file handler
                    file.Close();
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.OK);
                status = status + "ERROR: Could not write file. Original error: " + ex.Message + "\n";
            }

            // Like the other five methods, this returns the collected status instead of throwing
            // for write errors.
            return status;
        }

        #endregion
    }
}
