/*
 * Writes the configuration files for one wall panel into a folder named after its serial number
 * under the application's roaming slaves folder, and checks the Bluetooth name, PIN and timeout
 * input. The two rotary-panel writers pair each button, LED and encoder index with a fixed file
 * name and serialize what the generator methods return to compact JSON, then write version.json.
 * The Bluetooth writer instead writes a bt.cfg text file of KEY=VALUE lines read from the WPBT_EU
 * controls, then the same version.json. Each write has its own try/catch, so one failure shows an
 * alert, adds a line to the returned error string and lets the remaining files still be written.
 * The validation methods stop at the first bad field and may open a modal rename dialog that
 * writes its result back into the name text box.
 */
using System;
using System.IO;
using System.Windows.Controls;
using Newtonsoft.Json.Linq;
using PelteNia.Helpers;
using PelteNia.Repository;

namespace PelteNia.Usercontrols
{
    /// <summary>
    /// WPXXUserControl.xaml 的互動邏輯
    /// </summary>
    public partial class WPXXUserControl : UserControl
    {
        /// <summary>
        /// Produces the full file set for a WP4R_EU panel in slaves\&lt;serialNumber&gt;: five
        /// button files, six LED files, one encoder file and version.json. Returns an empty string
        /// when every write succeeds, and otherwise one line starting with ERROR for each failed
        /// file, each ending in a newline.
        /// </summary>
        public string Helper_GenerateWP4R_EUConfigurationFiles(int configVersionNumber, string serialNumber)
        {
            string errorString = string.Empty;
            string[] buttonfiles = new string[5] {
                    "btn1.json", "btn2.json", "btn3.json", "btn4.json", "btnenc.json" };
            string[] encoderfiles = new string[1] { "enc.json" };
            string[] ledfiles = new string[6] {
                    "led1.json", "led2.json", "led3.json", "led4.json", "led_mute.json", "led_bg.json" };

            // Path.Combine joins the roaming folder and the slaves subpath. CreateDirectory builds
            // any missing folders and does nothing when they already exist, so a rerun for the
            // same serial reuses the folder and the StreamWriter calls below overwrite the
            // existing files.
            string outputFolderPath = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves\\" + serialNumber);
            Directory.CreateDirectory(outputFolderPath);

            #region BTN
            // The loop index selects both the generator's button and the file name, so array order
            // is the mapping: index 0 goes to btn1.json and index 4 to btnenc.json. Reordering or
            // resizing the array changes which configuration lands in which file.
            for (int i = 0; i < buttonfiles.Length; i++)
            {
                // The generator call sits outside the try, so an exception it throws leaves this
                // method instead of becoming an error line.
                var buttontMapping = Helper_GenerateButtonXConfig(i, RemoteControlEnumType.WP4R_EU);
                try
                {
                    using (StreamWriter outputFile = new StreamWriter(outputFolderPath + "\\" + buttonfiles[i]))
                    {
                        // The mapping becomes a JObject so that Chime can be dropped from the Btn
                        // object before writing. If the serialized object has no Btn property, the
                        // indexer yields null and Remove throws, which the catch below reports
                        // like a write failure.
                        JObject tempJObject = JObject.FromObject(buttontMapping);
                        ((JObject)tempJObject["Btn"]).Remove("Chime");
                        // Formatting.None gives single-line JSON, the same shape
                        // JsonConvert.SerializeObject produces by default for the LED, encoder and
                        // version files.
                        var JSONInString = tempJObject.ToString(Newtonsoft.Json.Formatting.None);
                        outputFile.Write(JSONInString);
                        outputFile.Close();
                    }
                }
                catch (Exception err)
                {
                    // Each failure is both shown and recorded, then the loop moves on to the next
                    // file, so three failures give three alerts and three ERROR lines.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + err.Message, "Error");
                    errorString += "ERROR: Could not write file. Original error: " + err.Message + "\n";
                }
            }
            #endregion

            #region LED
            // Uses the same index-to-file pairing as the buttons: indices 0 to 3 go to led1 to
            // led4, index 4 to led_mute.json and index 5 to led_bg.json. These mappings are
            // serialized as they are, with no property removed.
            for (int i = 0; i < ledfiles.Length; i++)
            {
                var ledMapping = Helper_GenerateLedXConfig(i, RemoteControlEnumType.WP4R_EU);
                try
                {
                    using (StreamWriter outputFile = new StreamWriter(outputFolderPath + "\\" + ledfiles[i]))
                    {
                        var JSONInString = Newtonsoft.Json.JsonConvert.SerializeObject(ledMapping);
                        outputFile.Write(JSONInString);
                        outputFile.Close();
                    }
                }
                catch (Exception err)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + err.Message, "Error");
                    errorString += "ERROR: Could not write file. Original error: " + err.Message + "\n";
                }
            }
            #endregion

            #region ENC
            // A single encoder exists, so index 0 is passed and its result goes to enc.json.
            var encoderMapping = Helper_GenerateEncoderXConfig(0, RemoteControlEnumType.WP4R_EU);
            try
            {
                using (StreamWriter outputFile = new StreamWriter(outputFolderPath + "\\" + encoderfiles[0]))
                {
                    var JSONInString = Newtonsoft.Json.JsonConvert.SerializeObject(encoderMapping);
                    outputFile.Write(JSONInString);
                    outputFile.Close();
                }
            }
            catch (Exception err)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + err.Message, "Error");
                errorString += "ERROR: Could not write file. Original error: " + err.Message + "\n";
            }
            #endregion

            #region VER
            var versionMapping = Helper_GenerateVersionConfig(
                this.WallpanelZoneX,
                AccJSONVersion,
                configVersionNumber,
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(3),
                gZoneX_WallpanelY.properties.name,
                gZoneX_WallpanelY.properties.serial,
                gZoneX_WallpanelY.properties.app,
                gZoneX_WallpanelY.properties.boot,
                gZoneX_WallpanelY.properties.model);
            try
            {
                using (StreamWriter outputFile = new StreamWriter(outputFolderPath + "\\" + "version.json"))
                {
                    var JSONInString = Newtonsoft.Json.JsonConvert.SerializeObject(versionMapping);
                    outputFile.Write(JSONInString);
                    outputFile.Close();
                }
            }
            catch (Exception err)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + err.Message, "Error");
                errorString += "ERROR: Could not write file. Original error: " + err.Message + "\n";
            }
            #endregion

            return errorString;
        }



        /// <summary>
        /// Follows the same sequence, file names and error rules as the WP4R_EU writer; only the
        /// RemoteControlEnumType passed to the button, LED and encoder generators differs.
        /// </summary>
        public string Helper_GenerateWPVOL_EUConfigurationFiles(int configVersionNumber, string serialNumber)
        {
            string errorString = string.Empty;
            string[] buttonfiles = new string[5] {
                    "btn1.json", "btn2.json", "btn3.json", "btn4.json", "btnenc.json" };
            string[] encoderfiles = new string[1] { "enc.json" };
            string[] ledfiles = new string[6] {
                    "led1.json", "led2.json", "led3.json", "led4.json", "led_mute.json", "led_bg.json" };

            string outputFolderPath = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves\\" + serialNumber);
            Directory.CreateDirectory(outputFolderPath);

            #region BTN
            for (int i = 0; i < buttonfiles.Length; i++)
            {
                var buttontMapping = Helper_GenerateButtonXConfig(i, RemoteControlEnumType.WPVOL_EU);
                try
                {
                    using (StreamWriter outputFile = new StreamWriter(outputFolderPath + "\\" + buttonfiles[i]))
                    {
                        // Chime is removed from Btn here too, before the compact JSON is produced.
                        JObject tempJObject = JObject.FromObject(buttontMapping);
                        ((JObject)tempJObject["Btn"]).Remove("Chime");
                        var JSONInString = tempJObject.ToString(Newtonsoft.Json.Formatting.None);
                        outputFile.Write(JSONInString);
                        outputFile.Close();
                    }
                }
                catch (Exception err)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + err.Message, "Error");
                    errorString += "ERROR: Could not write file. Original error: " + err.Message + "\n";
                }
            }
            #endregion

            #region LED
            for (int i = 0; i < ledfiles.Length; i++)
            {
                var ledMapping = Helper_GenerateLedXConfig(i, RemoteControlEnumType.WPVOL_EU);
                try
                {
                    using (StreamWriter outputFile = new StreamWriter(outputFolderPath + "\\" + ledfiles[i]))
                    {
                        var JSONInString = Newtonsoft.Json.JsonConvert.SerializeObject(ledMapping);
                        outputFile.Write(JSONInString);
                        outputFile.Close();
                    }
                }
                catch (Exception err)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + err.Message, "Error");
                    errorString += "ERROR: Could not write file. Original error: " + err.Message + "\n";
                }
            }
            #endregion

            #region ENC
            // For WPVOL_EU, the encoder generator reads the WPVOL_EU volume-rotary text box and
            // combo box.
            var encoderMapping = Helper_GenerateEncoderXConfig(0, RemoteControlEnumType.WPVOL_EU);
            try
            {
                using (StreamWriter outputFile = new StreamWriter(outputFolderPath + "\\" + encoderfiles[0]))
                {
                    var JSONInString = Newtonsoft.Json.JsonConvert.SerializeObject(encoderMapping);
                    outputFile.Write(JSONInString);
                    outputFile.Close();
                }
            }
            catch (Exception err)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + err.Message, "Error");
                errorString += "ERROR: Could not write file. Original error: " + err.Message + "\n";
            }
            #endregion

            #region VER
            var versionMapping = Helper_GenerateVersionConfig(
                this.WallpanelZoneX,
                AccJSONVersion,
                configVersionNumber,
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(3),
                gZoneX_WallpanelY.properties.name,
                gZoneX_WallpanelY.properties.serial,
                gZoneX_WallpanelY.properties.app,
                gZoneX_WallpanelY.properties.boot,
                gZoneX_WallpanelY.properties.model);
            try
            {
                using (StreamWriter outputFile = new StreamWriter(outputFolderPath + "\\" + "version.json"))
                {
                    var JSONInString = Newtonsoft.Json.JsonConvert.SerializeObject(versionMapping);
                    outputFile.Write(JSONInString);
                    outputFile.Close();
                }
            }
            catch (Exception err)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + err.Message, "Error");
                errorString += "ERROR: Could not write file. Original error: " + err.Message + "\n";
            }
            #endregion

            return errorString;
        }

        /// <summary>
        /// Bluetooth panels get no button, LED or encoder JSON. They receive bt.cfg, built from the
        /// WPBT_EU controls, plus the same version.json as the other panels. The return value
        /// follows the same rule: empty on success, otherwise one ERROR line per failed file.
        /// </summary>
        public string Helper_GenerateWPBT_EUConfigurationFiles(int configVersionNumber, string serialNumber)
        {
            string errorString = string.Empty;

            string outputFolderPath = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves\\" + serialNumber);
            Directory.CreateDirectory(outputFolderPath);

            #region BT
            try
            {
                using (StreamWriter outputFile = new StreamWriter(outputFolderPath + "\\bt.cfg"))
                {
                    // Lines starting with # form a header. The date and time lines use the current
                    // culture's long formats, so their text depends on the machine's locale.
                    outputFile.WriteLine("# This is a configuration file for an GardaTra product");
                    outputFile.WriteLine("# Device: WPBT_EU");
                    outputFile.WriteLine("# Date:   " + DateTime.Now.ToLongDateString());
                    outputFile.WriteLine("# Time:   " + DateTime.Now.ToLongTimeString());
                    outputFile.WriteLine("#----------------------------------------------------------------------------------------");
                    outputFile.WriteLine("# WARNING: Modifying this configuration incorrectly could prevent the device working");
                    // BT_ENABLED is always TRUE and STEREO_ENABLED always FALSE; every line
                    // between them comes from a WPBT_EU control.
                    outputFile.WriteLine("BT_ENABLED=TRUE");
                    // The name is wrapped in double quotes, so a quote inside it would end the
                    // value early; the WPBT_EU name change handler removes double quotes from the
                    // text box it handles.
                    outputFile.WriteLine("BT_NAME=\"" + this.textbox_bluetoothName_WPBT_EU.Text.ToString() + "\"");
                    // IsChecked is a nullable bool: True or False becomes TRUE or FALSE after
                    // ToUpper. An indeterminate state with no value becomes an empty string, which
                    // leaves nothing after the equals sign.
                    outputFile.WriteLine("PIN_ENABLED=" + this.toggle_requirePIN_WPBT_EU.IsChecked.ToString().ToUpper());
                    outputFile.WriteLine("PIN=" + this.textbox_bluetoothPIN_WPBT_EU.Text.ToString());
                    outputFile.WriteLine("PHONE_ENABLED=" + this.toggle_supportPhoneCalling_WPBT_EU.IsChecked.ToString().ToUpper());
                    outputFile.WriteLine("PAIRING_TIMEOUT_ENABLED=" + this.toggle_pairingMode_WPBT_EU.IsChecked.ToString().ToUpper());
                    // The up-down value is written in its ToString form, and this method applies
                    // no range check to it.
                    outputFile.WriteLine("TIMEOUT_PERIOD=" + this.upDown_TimeoutPeriod_WPBT_EU.Value.ToString().ToUpper());
                    // PAIRING_MODE is f when the always-forget radio button is checked and 7
                    // otherwise. IsChecked.Value throws when the button has no checked state, and
                    // the catch below reports that.
                    outputFile.WriteLine("PAIRING_MODE=" + ((this.radioButton_mode_alwaysforget_WPBT_EU.IsChecked.Value) ? "f" : "7"));
                    outputFile.WriteLine("STEREO_ENABLED=FALSE");

                    outputFile.Close();
                }
            }
            catch (Exception err)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + err.Message, "Error");
                errorString += "ERROR: Could not write file. Original error: " + err.Message + "\n";
            }
            #endregion

            #region VER
            var versionMapping = Helper_GenerateVersionConfig(
                this.WallpanelZoneX,
                AccJSONVersion,
                configVersionNumber,
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(3),
                gZoneX_WallpanelY.properties.name,
                gZoneX_WallpanelY.properties.serial,
                gZoneX_WallpanelY.properties.app,
                gZoneX_WallpanelY.properties.boot,
                gZoneX_WallpanelY.properties.model);
            try
            {
                using (StreamWriter outputFile = new StreamWriter(outputFolderPath + "\\" + "version.json"))
                {
                    var JSONInString = Newtonsoft.Json.JsonConvert.SerializeObject(versionMapping);
                    outputFile.Write(JSONInString);
                    outputFile.Close();
                }
            }
            catch (Exception err)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + err.Message, "Error");
                errorString += "ERROR: Could not write file. Original error: " + err.Message + "\n";
            }
            #endregion

            return errorString;
        }

        /// <summary>
        /// Runs the Bluetooth checks in order and stops at the first failure, showing one error
        /// dialog and returning false. True means bypassCheck was set, which skips every check, or
        /// every check passed. For example, a PIN of 123 fails the four-character check even when
        /// the name is valid.
        /// </summary>
        public bool Helper_WPBT_VerifyAndValidateInputFields(bool bypassCheck)
        {
            if (bypassCheck)
                return true;

            if (this.textbox_bluetoothName.Text == "") { this.Helper_Popup_ShowErrorDialog("Bluetooth name cannot be empty"); return false; }
            if (this.textbox_bluetoothPIN.Text.Length < 4) { this.Helper_Popup_ShowErrorDialog("Bluetooth PIN cannot be less than 4 characters"); return false; }
            // Accepts 0 through 9999 inclusive; 000 is simply zero.
            if ((this.upDown_TimeoutPeriod.Value < 000) || (this.upDown_TimeoutPeriod.Value > 9999)) { this.Helper_Popup_ShowErrorDialog("Timeout period must be within 0 to 9999 seconds"); return false; }
            // This check runs last and can open the rename dialog, so the dialog appears only when
            // the name, PIN and timeout are already valid. A result containing ERROR means the
            // user left a name beginning with WPBT- in place.
            if (Helper_WPBT_CheckAndPromptChangesIfNameContainsInvalidCharacters().Contains("ERROR")) { this.Helper_Popup_ShowErrorDialog("WPBT name must not contain \"WPBT-\""); return false; }

            return true;
        }

        /// <summary>
        /// Returns an empty string when the name is acceptable and ERROR when the user keeps a name
        /// that starts with WPBT-. The only WPBT- name allowed is exactly WPBT- followed by this
        /// panel's slaveFolderName.
        /// </summary>
        public string Helper_WPBT_CheckAndPromptChangesIfNameContainsInvalidCharacters()
        {
            if (this.textbox_bluetoothName.Text == "WPBT-" + gZoneX_WallpanelY.configurations.slaveFolderName)
                return string.Empty;

            // Loops while the name still starts with WPBT-, so a new name that again begins with
            // WPBT- brings the dialog back. Any other change ends the loop with success.
            while (this.textbox_bluetoothName.Text.StartsWith("WPBT-"))
            {
                var textInputWindow = new TextInputWindow
                {
                    TitleText = "Change Accessory Name",
                    CaptionText = "WPBT name cannot starts with \"WPBT-\".\n   Please change to something else.",
                    textInputValidatorEnum = TextInputValidatorEnum.AlphaNumeric,
                    Length = 25
                };

                // UpdateFormValues runs after the initializer has set the title, caption,
                // alphanumeric validator and 25-character length, and before the dialog is shown.
                textInputWindow.UpdateFormValues();
                // The dialog passes the entered text to Helper_WPBT_ChangeName, which writes it
                // into the name text box; that text box is the only way the result comes back.
                textInputWindow.performAction = new Action<string>(this.Helper_WPBT_ChangeName);
                // The name is saved before the modal ShowDialog call. An unchanged name
                // afterwards, from cancelling or re-entering the same text, then returns ERROR
                // instead of reopening the dialog forever.
                string nameBeforeDialog = this.textbox_bluetoothName.Text;
                textInputWindow.ShowDialog();
                if (this.textbox_bluetoothName.Text == nameBeforeDialog)
                    return "ERROR";
            }
            return string.Empty;
        }

        /// <summary>
        /// Target of the rename dialog's performAction; it replaces the name text box's whole
        /// contents.
        /// </summary>
        public void Helper_WPBT_ChangeName(string name)  =>  this.textbox_bluetoothName.Text = name;

        /// <summary>
        /// Writes newSerialNumber, with no trailing newline, to serial.num in the slave folder for
        /// serialNumberShort. It creates the folder if needed and overwrites any earlier file.
        /// </summary>
        public void Helper_GenerateWPBTSerialNumber(string serialNumberShort, string newSerialNumber)
        {
            // Path.Combine with a single element returns that element unchanged, so the folder is
            // the slave folder path and serialNumberShort joined by plain string concatenation,
            // with no separator inserted.
            string outputFolderPath = Path.Combine(new string[] { Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + serialNumberShort });
            Directory.CreateDirectory(outputFolderPath);
            try
            {
                using (StreamWriter outputFile = new StreamWriter(outputFolderPath + "\\serial.num"))
                {
                    outputFile.Write(newSerialNumber);
                    outputFile.Close();
                }
            }
            catch (Exception err)
            {
                // A failure is only shown as an alert and nothing is returned, so the caller
                // cannot tell whether serial.num was written.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + err.Message, "Error");
            }
        }
    }
}
