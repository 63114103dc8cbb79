/*
 * Reads a wall panel's saved configuration files from a per-device folder under the application's
 * roaming data path and loads them into this control's remote-configuration UI.
 * Helper_ReadbackRemotesConfigAndUpdateUI first looks up the zone's wall panel record from
 * WallpanelZoneX and stores it in gZoneX_WallpanelY. It then uses that record's slaveFolderName
 * both as the folder to read and as wallpanel_serialNumberShort. Two-letter substrings of that
 * name pick a branch, which sets ActiveRemoteControlType and reads each top-level file in the
 * folder as trimmed UTF-8 text. A converter in Helper_AccessoryFunctionHelpers, chosen by file
 * name, parses the text, and a per-control writer, chosen by a path match, receives the result.
 * The method shows an alert and returns false when a folder is missing or any step throws;
 * otherwise it returns true, including when no branch matches.
 */
using System;
using System.Windows.Controls;
using PelteNia.DialogBoxes;
using PelteNia.Helpers;
using PelteNia.Repository;
using System.Windows;
using Microsoft.Win32;
using System.IO;
using Newtonsoft.Json;
using Microsoft.Windows.Themes;

namespace PelteNia.Usercontrols
{
    /// <summary>
    /// Interaction logic for WPXXUserControl.xaml
    /// </summary>
    public partial class WPXXUserControl : UserControl
    {
        #region Helpers

        #region Config utilities
        /// <summary>
        /// Returns true when readback finishes or no remote type matches, and false after showing
        /// an alert. Along the way it sets gZoneX_WallpanelY, wallpanel_serialNumberShort and
        /// ActiveRemoteControlType, and writes into the per-button and per-rotary fields through
        /// the ReadAndWriteConfigurationToUI helpers. Callers should read the return value before
        /// trusting the UI: a false result can still leave some controls already filled.
        /// </summary>
        public bool Helper_ReadbackRemotesConfigAndUpdateUI()
        {
            // One try block covers the record lookup, folder checks, file I/O, parsing and every
            // UI write. An exception from any single file ends the whole loop, so later files in
            // the folder are not read. Controls already written by earlier files keep their new
            // values.
            try
            {
                // This must run first, because the folder path and the short serial name below
                // both come from this record's configurations.slaveFolderName.
                this.gZoneX_WallpanelY = Helper_GetZoneXWallpanelY_BasedOnZoneXEnum(this.WallpanelZoneX);
                // The parent folder is the "slaves" subfolder of the roaming application path
                // returned by Helper_ApplicationPathHandler.
                string slavesFolderPath = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves");
                // The per-panel folder is joined with a Windows backslash, giving
                // "<roaming>\slaves\<slaveFolderName>". If slaveFolderName is null, string
                // concatenation turns it into an empty string, so this path equals the parent
                // folder plus a trailing separator.
                string slaveFolderPath = slavesFolderPath + "\\" + this.gZoneX_WallpanelY.configurations.slaveFolderName;
                // The parent folder is created before the alert, so the next call passes this
                // check. That call then stops at the per-panel check unless a panel folder has
                // appeared meanwhile.
                if (!Directory.Exists(slavesFolderPath))
                {
                    // Creating the folder does not let this call go on; the method still reports
                    // the problem and returns false.
                    Directory.CreateDirectory(slavesFolderPath);
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Slave folder does not exist.", "Error", PromptAlertWindowButtonEnum.Continue);
                    return false;
                }
                // A missing per-panel folder returns false before wallpanel_serialNumberShort or
                // ActiveRemoteControlType are touched, so both keep the values from any earlier
                // call.
                if (!Directory.Exists(slaveFolderPath))
                {
                    // The alert names the folder that was expected, using the stored
                    // slaveFolderName.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Slave " + this.gZoneX_WallpanelY.configurations.slaveFolderName + " folder does not exist.", "Error", PromptAlertWindowButtonEnum.Continue);
                    return false;
                }
                // The folder name doubles as the short serial. If it is null, the Contains call on
                // the next line throws NullReferenceException. The catch block handles that, shows
                // the error alert and returns false.
                this.wallpanel_serialNumberShort = this.gZoneX_WallpanelY.configurations.slaveFolderName;
                // Branches test with ordinal, case-sensitive Contains rather than a prefix match,
                // and the first matching branch wins. For example, a name containing both "EJ" and
                // "GC" takes the WP10 branch because that test comes earlier. A name holding "eh"
                // in lower case matches no branch at all. Keep this order in mind when adding a
                // new code.
                if (this.wallpanel_serialNumberShort.Contains("EH") || this.wallpanel_serialNumberShort.Contains("FP"))
                {
                    // WP4R
                    this.ActiveRemoteControlType = RemoteControlEnumType.WP4R;
                    // Directory.GetFiles without a search pattern lists only the top-level files
                    // of the panel folder, and subfolders are not searched. The trailing separator
                    // returns the same files as the form without it used in other branches.
                    string[] files = Directory.GetFiles(slavesFolderPath + "\\" + this.wallpanel_serialNumberShort + "\\");
                    // Each file is handled on its own and sent to a control by its name, so the
                    // order returned by GetFiles does not decide which control receives which
                    // data.
                    for (int i = 0; i < files.Length; i++)
                    {
                        // Each file is opened read-only, read whole, and closed before parsing.
                        // Trim strips leading and trailing whitespace and newlines so the
                        // converters receive only the JSON text.
                        FileStream fileStream = new FileStream(files[i], FileMode.Open, FileAccess.Read);
                        StreamReader streamReader = new StreamReader(fileStream, System.Text.Encoding.UTF8);
                        string fileText = streamReader.ReadToEnd().Trim();
                        streamReader.Close();
                        fileStream.Close();
                        // Fresh config objects are built on every pass. This keeps values parsed
                        // from one file from reaching the control of another file, since each
                        // writer only receives the object parsed in the same iteration.
                        RepoConfig.Config_Button buttonConfig = new RepoConfig.Config_Button
                        {
                            Btn = new RepoConfig.Config_ButtonX()
                        };
                        RepoConfig.Config_Led ledConfig = new RepoConfig.Config_Led
                        {
                            Led = new RepoConfig.Config_LedX()
                        };
                        RepoConfig.Config_Encoder encoderConfig = new RepoConfig.Config_Encoder
                        {
                            Encoder = new RepoConfig.Config_EncoderX()
                        };
                        RepoConfig.Config_Version versionConfig = new RepoConfig.Config_Version();
                        // Converter choice below tests only the file name. Routing to a control
                        // tests the full path in files[i], folder names included.
                        string fileName = Path.GetFileName(files[i]);
                        // "btnenc.json" contains both "btn" and "enc", so without this guard it
                        // would go to the button converter. This guard skips that file entirely:
                        // no parse and no UI write.
                        if (!fileName.Contains("btnenc.json"))
                        {
                            // The converter is picked by the first substring that matches, in the
                            // order btn, led, enc, version. For example, "btn3.json" goes to the
                            // button converter, and a name holding both "led" and "enc" goes only
                            // to the LED converter.
                            if (fileName.Contains("btn"))
                            {
                                // The converter's return value replaces the empty default, and the
                                // button writer below receives it.
                                buttonConfig = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject(fileText);
                            }
                            else if (fileName.Contains("led"))
                            {
                                ledConfig = Helper_AccessoryFunctionHelpers.Helper_Led_ConvertJSONStringToObject(fileText);
                            }
                            else if (fileName.Contains("enc"))
                            {
                                encoderConfig = Helper_AccessoryFunctionHelpers.Helper_Encoder_ConvertJSONStringToObject(fileText);
                            }
                            else if (fileName.Contains("version"))
                            {
                                versionConfig = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(fileText);
                            }
                            // Routing sends btn1 to btn4 to the four button fields of the
                            // four-button-with-volume layout. Each field is passed by ref, so the
                            // writer may reassign the field itself as well as change its contents.
                            if (files[i].Contains("btn1.json"))
                            {
                                this.Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref this.menu_remote_4ButtonsWithVol_button1);
                            }
                            else if (files[i].Contains("btn2.json"))
                            {
                                this.Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref this.menu_remote_4ButtonsWithVol_button2);
                            }
                            else if (files[i].Contains("btn3.json"))
                            {
                                this.Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref this.menu_remote_4ButtonsWithVol_button3);
                            }
                            else if (files[i].Contains("btn4.json"))
                            {
                                this.Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref this.menu_remote_4ButtonsWithVol_button4);
                            }
                            else if (!files[i].Contains("btnenc.json"))
                            {
                                // "btnenc.json" also contains "enc.json". The check that surrounds
                                // this one keeps that file away from the rotary control, so only a
                                // file matching "enc.json" without "btn" before it reaches the
                                // rotary.
                                if (files[i].Contains("enc.json"))
                                {
                                    // The rotary control receives the encoderConfig parsed in this
                                    // same iteration, because "enc.json" implies the "enc"
                                    // converter branch above ran.
                                    this.Helper_Encoder_ReadAndWriteConfigurationToUI(encoderConfig, ref this.menu_remote_4ButtonsWithVol_rotary);
                                }
                                else if (files[i].Contains("version.json") && versionConfig.AppVersion != "0.0.0")
                                {
                                    this.Helper_Version_ReadAndWriteConfigurationToUI(versionConfig);
                                }
                            }
                        }
                    }
                }
                else if (this.wallpanel_serialNumberShort.Contains("EJ") || this.wallpanel_serialNumberShort.Contains("FN"))
                {
                    // WP10
                    this.ActiveRemoteControlType = RemoteControlEnumType.WP10;
                    // WP10 uses the path without a trailing separator; GetFiles returns the same
                    // top-level files.
                    string[] files2 = Directory.GetFiles(slavesFolderPath + "\\" + this.wallpanel_serialNumberShort);
                    for (int j = 0; j < files2.Length; j++)
                    {
                        FileStream fileStream2 = new FileStream(files2[j], FileMode.Open, FileAccess.Read);
                        StreamReader streamReader2 = new StreamReader(fileStream2, System.Text.Encoding.UTF8);
                        string fileText = streamReader2.ReadToEnd().Trim();
                        streamReader2.Close();
                        fileStream2.Close();
                        // Only button and version objects are kept in this branch. LED and encoder
                        // files still pass through their converters, so if a converter throws on
                        // one of them, the whole readback stops in the catch block even though
                        // that file feeds no control.
                        RepoConfig.Config_Button buttonConfig = new RepoConfig.Config_Button
                        {
                            Btn = new RepoConfig.Config_ButtonX()
                        };
                        RepoConfig.Config_Version versionConfig = new RepoConfig.Config_Version();
                        string fileName = Path.GetFileName(files2[j]);
                        // The same "btnenc.json" exclusion as the four-button branch keeps that
                        // file away from the button converter.
                        if (!fileName.Contains("btnenc.json"))
                        {
                            if (fileName.Contains("btn"))
                            {
                                buttonConfig = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject(fileText);
                            }
                            else if (fileName.Contains("led"))
                            {
                                // The parsed LED result is not assigned, so LED files change
                                // nothing in the WP10 UI.
                                Helper_AccessoryFunctionHelpers.Helper_Led_ConvertJSONStringToObject(fileText);
                            }
                            else if (fileName.Contains("enc"))
                            {
                                Helper_AccessoryFunctionHelpers.Helper_Encoder_ConvertJSONStringToObject(fileText);
                            }
                            else if (fileName.Contains("version"))
                            {
                                versionConfig = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(fileText);
                            }
                            // Ten button files go to ten button fields. "btn10.json" does not
                            // contain "btn1.json", because the character after "btn1" is "0"
                            // rather than ".", so testing btn1 first does not catch btn10.
                            if (files2[j].Contains("btn1.json"))
                            {
                                this.Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref this.menu_remote_10Buttons_button1);
                            }
                            else if (files2[j].Contains("btn2.json"))
                            {
                                this.Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref this.menu_remote_10Buttons_button2);
                            }
                            else if (files2[j].Contains("btn3.json"))
                            {
                                this.Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref this.menu_remote_10Buttons_button3);
                            }
                            else if (files2[j].Contains("btn4.json"))
                            {
                                this.Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref this.menu_remote_10Buttons_button4);
                            }
                            else if (files2[j].Contains("btn5.json"))
                            {
                                this.Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref this.menu_remote_10Buttons_button5);
                            }
                            else if (files2[j].Contains("btn6.json"))
                            {
                                this.Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref this.menu_remote_10Buttons_button6);
                            }
                            else if (files2[j].Contains("btn7.json"))
                            {
                                this.Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref this.menu_remote_10Buttons_button7);
                            }
                            else if (files2[j].Contains("btn8.json"))
                            {
                                this.Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref this.menu_remote_10Buttons_button8);
                            }
                            else if (files2[j].Contains("btn9.json"))
                            {
                                this.Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref this.menu_remote_10Buttons_button9);
                            }
                            else if (files2[j].Contains("btn10.json"))
                            {
                                // "btn10.json" reaches this test only after btn1 through btn9 have
                                // failed to match, which the previous tests guarantee.
                                this.Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref this.menu_remote_10Buttons_button10);
                            }
                            else if (files2[j].Contains("version.json") && versionConfig.AppVersion != "0.0.0")
                            {
                                this.Helper_Version_ReadAndWriteConfigurationToUI(versionConfig);
                            }
                        }
                    }
                }
                else if (this.wallpanel_serialNumberShort.Contains("FM") || this.wallpanel_serialNumberShort.Contains("FQ"))
                {
                    // WPVOL
                    this.ActiveRemoteControlType = RemoteControlEnumType.WPVOL;
                    // For WPVOL only the encoder and version files reach the UI. Button and LED
                    // files are parsed here, but nothing they produce is stored.
                    string[] files3 = Directory.GetFiles(slavesFolderPath + "\\" + this.wallpanel_serialNumberShort);
                    for (int k = 0; k < files3.Length; k++)
                    {
                        FileStream fileStream3 = new FileStream(files3[k], FileMode.Open, FileAccess.Read);
                        StreamReader streamReader3 = new StreamReader(fileStream3, System.Text.Encoding.UTF8);
                        string fileText = streamReader3.ReadToEnd().Trim();
                        streamReader3.Close();
                        fileStream3.Close();
                        // A fresh encoder object on each pass means the rotary control only ever
                        // receives data parsed from the current "enc" file.
                        RepoConfig.Config_Encoder encoderConfig = new RepoConfig.Config_Encoder
                        {
                            Encoder = new RepoConfig.Config_EncoderX()
                        };
                        RepoConfig.Config_Version versionConfig = new RepoConfig.Config_Version();
                        string fileName = Path.GetFileName(files3[k]);
                        if (!fileName.Contains("btnenc.json"))
                        {
                            if (fileName.Contains("btn"))
                            {
                                // The discard assignment keeps the call for its side effects or
                                // exceptions only; no button control exists for this layout.
                                _ = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject(fileText);
                            }
                            else if (fileName.Contains("led"))
                            {
                                Helper_AccessoryFunctionHelpers.Helper_Led_ConvertJSONStringToObject(fileText);
                            }
                            else if (fileName.Contains("enc"))
                            {
                                encoderConfig = Helper_AccessoryFunctionHelpers.Helper_Encoder_ConvertJSONStringToObject(fileText);
                            }
                            else if (fileName.Contains("version"))
                            {
                                versionConfig = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(fileText);
                            }
                            // The single rotary field of the volume layout receives the encoder
                            // data. "btnenc.json" never gets this far because of the name guard
                            // above.
                            if (files3[k].Contains("enc.json"))
                            {
                                this.Helper_Encoder_ReadAndWriteConfigurationToUI(encoderConfig, ref this.menu_remote_VolRotary_rotary);
                            }
                            else if (files3[k].Contains("version.json") && versionConfig.AppVersion != "0.0.0")
                            {
                                this.Helper_Version_ReadAndWriteConfigurationToUI(versionConfig);
                            }
                        }
                    }
                }
                else if (this.wallpanel_serialNumberShort.Contains("EW") || this.wallpanel_serialNumberShort.Contains("FR"))
                {
                    // WPBT
                    this.ActiveRemoteControlType = RemoteControlEnumType.WPBT;
                    // The WPBT branch reads every file as raw text. Only a file whose name
                    // contains "version" is parsed as JSON, and "bt.cfg" goes through unparsed.
                    string[] files4 = Directory.GetFiles(slavesFolderPath + "\\" + this.wallpanel_serialNumberShort + "\\");
                    for (int l = 0; l < files4.Length; l++)
                    {
                        FileStream fileStream4 = new FileStream(files4[l], FileMode.Open, FileAccess.Read);
                        StreamReader streamReader4 = new StreamReader(fileStream4, System.Text.Encoding.UTF8);
                        string stringBT = streamReader4.ReadToEnd().Trim();
                        streamReader4.Close();
                        fileStream4.Close();
                        // A version object is built per file, so a non-version file never passes
                        // another file's version data along.
                        RepoConfig.Config_Version versionConfig = new RepoConfig.Config_Version();
                        string fileName = Path.GetFileName(files4[l]);
                        if (fileName.Contains("version"))
                        {
                            versionConfig = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(stringBT);
                        }
                        // The whole trimmed "bt.cfg" text is handed to the WPBT readback helper.
                        // The element refresh must run after it, so the UI reflects the values
                        // just populated.
                        if (files4[l].Contains("bt.cfg"))
                        {
                            this.Helper_Remote_ReadBackWPBTConfigAndPopulateUI(stringBT);
                            this.Helper_WPBT_UpdateUIElement();
                        }
                        else if (files4[l].Contains("version.json") && versionConfig.AppVersion != "0.0.0")
                        {
                            this.Helper_Version_ReadAndWriteConfigurationToUI(versionConfig);
                        }
                    }
                } else if (this.wallpanel_serialNumberShort.Contains("GT") || this.wallpanel_serialNumberShort.Contains("GU"))
                {
                    // WP4S
                    this.ActiveRemoteControlType = RemoteControlEnumType.WP4S;
                    // The WP4S branch has no "btnenc.json" guard. A file with that name matches
                    // "btn" and goes through the button converter, but it matches none of btn1 to
                    // btn4 or "version.json", so no control receives it.
                    string[] files4 = Directory.GetFiles(slavesFolderPath + "\\" + this.wallpanel_serialNumberShort);
                    for (int l = 0; l < files4.Length; l++)
                    {
                        FileStream fileStream4 = new FileStream(files4[l], FileMode.Open, FileAccess.Read);
                        StreamReader streamReader4 = new StreamReader(fileStream4, System.Text.Encoding.UTF8);
                        string config = streamReader4.ReadToEnd().Trim();
                        streamReader4.Close();
                        fileStream4.Close();
                        // Button, LED and version objects are rebuilt per file, with the same
                        // isolation as the other branches.
                        RepoConfig.Config_Button btn_data = new RepoConfig.Config_Button
                        {
                            Btn = new RepoConfig.Config_ButtonX()
                        };
                        RepoConfig.Config_Led led_data = new RepoConfig.Config_Led
                        {
                            Led = new RepoConfig.Config_LedX()
                        };
                        RepoConfig.Config_Version version_data = new RepoConfig.Config_Version();
                        string fileName = Path.GetFileName(files4[l]);
                        // The converter order here is btn, led, version; encoder files are not
                        // parsed in this branch.
                        if (fileName.Contains("btn"))
                        {
                            btn_data = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject(config);
                        }
                        else if (fileName.Contains("led"))
                        {
                            led_data = Helper_AccessoryFunctionHelpers.Helper_Led_ConvertJSONStringToObject(config);
                        }
                        else if (fileName.Contains("version"))
                        {
                            version_data = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(config);
                        }

                        // The four button files go to the WP4S-specific button fields, passed by
                        // ref as in the other layouts.
                        if (files4[l].Contains("btn1.json"))
                        {
                            this.Helper_Button_ReadAndWriteConfigurationToUI(btn_data, ref this.menu_remote_4Buttons_button1_WP4S);
                        }
                        else if (files4[l].Contains("btn2.json"))
                        {
                            this.Helper_Button_ReadAndWriteConfigurationToUI(btn_data, ref this.menu_remote_4Buttons_button2_WP4S);
                        }
                        else if (files4[l].Contains("btn3.json"))
                        {
                            this.Helper_Button_ReadAndWriteConfigurationToUI(btn_data, ref this.menu_remote_4Buttons_button3_WP4S);
                        }
                        else if (files4[l].Contains("btn4.json"))
                        {
                            this.Helper_Button_ReadAndWriteConfigurationToUI(btn_data, ref this.menu_remote_4Buttons_button4_WP4S);
                        }
                        else if (files4[l].Contains("version.json"))
                        {
                            this.Helper_Version_ReadAndWriteConfigurationToUI(version_data);
                        }

                    }
                }
                else if (this.wallpanel_serialNumberShort.Contains("GR") || this.wallpanel_serialNumberShort.Contains("GS"))
                {
                    // WP4S_EU
                    this.ActiveRemoteControlType = RemoteControlEnumType.WP4S_EU;
                    // WP4S_EU repeats the WP4S flow step for step, writing to its own set of
                    // _WP4S_EU button fields.
                    string[] files4 = Directory.GetFiles(slavesFolderPath + "\\" + this.wallpanel_serialNumberShort);
                    for (int l = 0; l < files4.Length; l++)
                    {
                        FileStream fileStream4 = new FileStream(files4[l], FileMode.Open, FileAccess.Read);
                        StreamReader streamReader4 = new StreamReader(fileStream4, System.Text.Encoding.UTF8);
                        string config = streamReader4.ReadToEnd().Trim();
                        streamReader4.Close();
                        fileStream4.Close();
                        RepoConfig.Config_Button btn_data = new RepoConfig.Config_Button
                        {
                            Btn = new RepoConfig.Config_ButtonX()
                        };
                        RepoConfig.Config_Led led_data = new RepoConfig.Config_Led
                        {
                            Led = new RepoConfig.Config_LedX()
                        };
                        RepoConfig.Config_Version version_data = new RepoConfig.Config_Version();
                        string fileName = Path.GetFileName(files4[l]);
                        // As in WP4S, converter choice tests only the file name, while the routing
                        // below tests the full path.
                        if (fileName.Contains("btn"))
                        {
                            btn_data = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject(config);
                        }
                        else if (fileName.Contains("led"))
                        {
                            led_data = Helper_AccessoryFunctionHelpers.Helper_Led_ConvertJSONStringToObject(config);
                        }
                        else if (fileName.Contains("version"))
                        {
                            version_data = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(config);
                        }

                        // Buttons 1 to 4 go to the WP4S_EU fields; "btn1.json" cannot match
                        // "btn10.json"-style names, for the same reason given for WP10.
                        if (files4[l].Contains("btn1.json"))
                        {
                            this.Helper_Button_ReadAndWriteConfigurationToUI(btn_data, ref this.menu_remote_4Buttons_button1_WP4S_EU);
                        }
                        else if (files4[l].Contains("btn2.json"))
                        {
                            this.Helper_Button_ReadAndWriteConfigurationToUI(btn_data, ref this.menu_remote_4Buttons_button2_WP4S_EU);
                        }
                        else if (files4[l].Contains("btn3.json"))
                        {
                            this.Helper_Button_ReadAndWriteConfigurationToUI(btn_data, ref this.menu_remote_4Buttons_button3_WP4S_EU);
                        }
                        else if (files4[l].Contains("btn4.json"))
                        {
                            this.Helper_Button_ReadAndWriteConfigurationToUI(btn_data, ref this.menu_remote_4Buttons_button4_WP4S_EU);
                        }
                        else if (files4[l].Contains("version.json"))
                        {
                            this.Helper_Version_ReadAndWriteConfigurationToUI(version_data);
                        }

                    }
                }
                else if (this.wallpanel_serialNumberShort.Contains("HB") || this.wallpanel_serialNumberShort.Contains("HC"))
                {
                    // WP4M
                    this.ActiveRemoteControlType = RemoteControlEnumType.WP4M;
                    // WP4M repeats the WP4S flow, writing to its own set of _WP4M button fields.
                    string[] files4 = Directory.GetFiles(slavesFolderPath + "\\" + this.wallpanel_serialNumberShort);
                    for (int l = 0; l < files4.Length; l++)
                    {
                        FileStream fileStream4 = new FileStream(files4[l], FileMode.Open, FileAccess.Read);
                        StreamReader streamReader4 = new StreamReader(fileStream4, System.Text.Encoding.UTF8);
                        string config = streamReader4.ReadToEnd().Trim();
                        streamReader4.Close();
                        fileStream4.Close();
                        RepoConfig.Config_Button btn_data = new RepoConfig.Config_Button
                        {
                            Btn = new RepoConfig.Config_ButtonX()
                        };
                        RepoConfig.Config_Led led_data = new RepoConfig.Config_Led
                        {
                            Led = new RepoConfig.Config_LedX()
                        };
                        RepoConfig.Config_Version version_data = new RepoConfig.Config_Version();
                        string fileName = Path.GetFileName(files4[l]);
                        // The converter is chosen by the first matching name substring, in the
                        // order btn, led, version.
                        if (fileName.Contains("btn"))
                        {
                            btn_data = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject(config);
                        }
                        else if (fileName.Contains("led"))
                        {
                            led_data = Helper_AccessoryFunctionHelpers.Helper_Led_ConvertJSONStringToObject(config);
                        }
                        else if (fileName.Contains("version"))
                        {
                            version_data = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(config);
                        }

                        // Each of the four button files goes to the matching WP4M button field.
                        if (files4[l].Contains("btn1.json"))
                        {
                            this.Helper_Button_ReadAndWriteConfigurationToUI(btn_data, ref this.menu_remote_4Buttons_button1_WP4M);
                        }
                        else if (files4[l].Contains("btn2.json"))
                        {
                            this.Helper_Button_ReadAndWriteConfigurationToUI(btn_data, ref this.menu_remote_4Buttons_button2_WP4M);
                        }
                        else if (files4[l].Contains("btn3.json"))
                        {
                            this.Helper_Button_ReadAndWriteConfigurationToUI(btn_data, ref this.menu_remote_4Buttons_button3_WP4M);
                        }
                        else if (files4[l].Contains("btn4.json"))
                        {
                            this.Helper_Button_ReadAndWriteConfigurationToUI(btn_data, ref this.menu_remote_4Buttons_button4_WP4M);
                        }
                        else if (files4[l].Contains("version.json"))
                        {
                            this.Helper_Version_ReadAndWriteConfigurationToUI(version_data);
                        }

                    }
                }
                else if (this.wallpanel_serialNumberShort.Contains("HD") || this.wallpanel_serialNumberShort.Contains("HE"))
                {
                    // WP4M_EU
                    this.ActiveRemoteControlType = RemoteControlEnumType.WP4M_EU;
                    // WP4M_EU repeats the WP4M flow, writing to its own set of _WP4M_EU button
                    // fields.
                    string[] files4 = Directory.GetFiles(slavesFolderPath + "\\" + this.wallpanel_serialNumberShort);
                    for (int l = 0; l < files4.Length; l++)
                    {
                        FileStream fileStream4 = new FileStream(files4[l], FileMode.Open, FileAccess.Read);
                        StreamReader streamReader4 = new StreamReader(fileStream4, System.Text.Encoding.UTF8);
                        string config = streamReader4.ReadToEnd().Trim();
                        streamReader4.Close();
                        fileStream4.Close();
                        RepoConfig.Config_Button btn_data = new RepoConfig.Config_Button
                        {
                            Btn = new RepoConfig.Config_ButtonX()
                        };
                        RepoConfig.Config_Led led_data = new RepoConfig.Config_Led
                        {
                            Led = new RepoConfig.Config_LedX()
                        };
                        RepoConfig.Config_Version version_data = new RepoConfig.Config_Version();
                        string fileName = Path.GetFileName(files4[l]);
                        // The converter is chosen by the first matching name substring, in the
                        // order btn, led, version.
                        if (fileName.Contains("btn"))
                        {
                            btn_data = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject(config);
                        }
                        else if (fileName.Contains("led"))
                        {
                            led_data = Helper_AccessoryFunctionHelpers.Helper_Led_ConvertJSONStringToObject(config);
                        }
                        else if (fileName.Contains("version"))
                        {
                            version_data = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(config);
                        }

                        // Each of the four button files goes to the matching WP4M_EU button field.
                        if (files4[l].Contains("btn1.json"))
                        {
                            this.Helper_Button_ReadAndWriteConfigurationToUI(btn_data, ref this.menu_remote_4Buttons_button1_WP4M_EU);
                        }
                        else if (files4[l].Contains("btn2.json"))
                        {
                            this.Helper_Button_ReadAndWriteConfigurationToUI(btn_data, ref this.menu_remote_4Buttons_button2_WP4M_EU);
                        }
                        else if (files4[l].Contains("btn3.json"))
                        {
                            this.Helper_Button_ReadAndWriteConfigurationToUI(btn_data, ref this.menu_remote_4Buttons_button3_WP4M_EU);
                        }
                        else if (files4[l].Contains("btn4.json"))
                        {
                            this.Helper_Button_ReadAndWriteConfigurationToUI(btn_data, ref this.menu_remote_4Buttons_button4_WP4M_EU);
                        }
                        else if (files4[l].Contains("version.json"))
                        {
                            this.Helper_Version_ReadAndWriteConfigurationToUI(version_data);
                        }

                    }
                }
                else if (this.wallpanel_serialNumberShort.Contains("GJ") || this.wallpanel_serialNumberShort.Contains("GH"))
                {
                    // WP4R_EU
                    this.ActiveRemoteControlType = RemoteControlEnumType.WP4R_EU;
                    // WP4R_EU follows the WP4R flow, including the "btnenc.json" guard, but writes
                    // to its own set of _WP4R_EU fields.
                    string[] files = Directory.GetFiles(slavesFolderPath + "\\" + this.wallpanel_serialNumberShort + "\\");
                    for (int i = 0; i < files.Length; i++)
                    {
                        FileStream fileStream = new FileStream(files[i], FileMode.Open, FileAccess.Read);
                        StreamReader streamReader = new StreamReader(fileStream, System.Text.Encoding.UTF8);
                        string fileText = streamReader.ReadToEnd().Trim();
                        streamReader.Close();
                        fileStream.Close();
                        RepoConfig.Config_Button buttonConfig = new RepoConfig.Config_Button
                        {
                            Btn = new RepoConfig.Config_ButtonX()
                        };
                        RepoConfig.Config_Led ledConfig = new RepoConfig.Config_Led
                        {
                            Led = new RepoConfig.Config_LedX()
                        };
                        RepoConfig.Config_Encoder encoderConfig = new RepoConfig.Config_Encoder
                        {
                            Encoder = new RepoConfig.Config_EncoderX()
                        };
                        RepoConfig.Config_Version versionConfig = new RepoConfig.Config_Version();
                        string fileName = Path.GetFileName(files[i]);
                        // The same exclusion keeps "btnenc.json" out of both the button converter
                        // and the rotary control.
                        if (!fileName.Contains("btnenc.json"))
                        {
                            if (fileName.Contains("btn"))
                            {
                                buttonConfig = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject(fileText);
                            }
                            else if (fileName.Contains("led"))
                            {
                                ledConfig = Helper_AccessoryFunctionHelpers.Helper_Led_ConvertJSONStringToObject(fileText);
                            }
                            else if (fileName.Contains("enc"))
                            {
                                encoderConfig = Helper_AccessoryFunctionHelpers.Helper_Encoder_ConvertJSONStringToObject(fileText);
                            }
                            else if (fileName.Contains("version"))
                            {
                                versionConfig = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(fileText);
                            }
                            // Buttons 1 to 4 go to the WP4R_EU button fields, passed by ref.
                            if (files[i].Contains("btn1.json"))
                            {
                                this.Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref this.menu_remote_4ButtonsWithVol_button1_WP4R_EU);
                            }
                            else if (files[i].Contains("btn2.json"))
                            {
                                this.Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref this.menu_remote_4ButtonsWithVol_button2_WP4R_EU);
                            }
                            else if (files[i].Contains("btn3.json"))
                            {
                                this.Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref this.menu_remote_4ButtonsWithVol_button3_WP4R_EU);
                            }
                            else if (files[i].Contains("btn4.json"))
                            {
                                this.Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref this.menu_remote_4ButtonsWithVol_button4_WP4R_EU);
                            }
                            else if (!files[i].Contains("btnenc.json"))
                            {
                                // The encoder file goes to the WP4R_EU rotary field; the name
                                // guard above keeps "btnenc.json" from matching "enc.json" here.
                                if (files[i].Contains("enc.json"))
                                {
                                    this.Helper_Encoder_ReadAndWriteConfigurationToUI(encoderConfig, ref this.menu_remote_4ButtonsWithVol_rotary_WP4R_EU);
                                }
                                else if (files[i].Contains("version.json"))
                                {
                                    this.Helper_Version_ReadAndWriteConfigurationToUI(versionConfig);
                                }
                            }
                        }
                    }
                }
                else if (this.wallpanel_serialNumberShort.Contains("GL") || this.wallpanel_serialNumberShort.Contains("GK"))
                {
                    // WPVOL_EU
                    this.ActiveRemoteControlType = RemoteControlEnumType.WPVOL_EU;
                    // WPVOL_EU follows the WPVOL flow. Only the encoder and version files reach
                    // the UI, and the button and LED objects built below receive no parse results.
                    string[] files3 = Directory.GetFiles(slavesFolderPath + "\\" + this.wallpanel_serialNumberShort + "\\");
                    for (int k = 0; k < files3.Length; k++)
                    {
                        FileStream fileStream3 = new FileStream(files3[k], FileMode.Open, FileAccess.Read);
                        StreamReader streamReader3 = new StreamReader(fileStream3, System.Text.Encoding.UTF8);
                        string fileText = streamReader3.ReadToEnd().Trim();
                        streamReader3.Close();
                        fileStream3.Close();
                        RepoConfig.Config_Button buttonConfig = new RepoConfig.Config_Button
                        {
                            Btn = new RepoConfig.Config_ButtonX()
                        };
                        RepoConfig.Config_Led ledConfig = new RepoConfig.Config_Led
                        {
                            Led = new RepoConfig.Config_LedX()
                        };
                        RepoConfig.Config_Encoder encoderConfig = new RepoConfig.Config_Encoder
                        {
                            Encoder = new RepoConfig.Config_EncoderX()
                        };
                        RepoConfig.Config_Version versionConfig = new RepoConfig.Config_Version();
                        string fileName = Path.GetFileName(files3[k]);
                        // This exclusion keeps "btnenc.json" from matching the "btn" converter and
                        // the "enc.json" routing test.
                        if (!fileName.Contains("btnenc.json"))
                        {
                            if (fileName.Contains("btn"))
                            {
                                _ = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject(fileText);
                            }
                            else if (fileName.Contains("led"))
                            {
                                Helper_AccessoryFunctionHelpers.Helper_Led_ConvertJSONStringToObject(fileText);
                            }
                            else if (fileName.Contains("enc"))
                            {
                                encoderConfig = Helper_AccessoryFunctionHelpers.Helper_Encoder_ConvertJSONStringToObject(fileText);
                            }
                            else if (fileName.Contains("version"))
                            {
                                versionConfig = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(fileText);
                            }
                            // The encoder data parsed in this iteration goes to the WPVOL_EU
                            // rotary field.
                            if (files3[k].Contains("enc.json"))
                            {
                                this.Helper_Encoder_ReadAndWriteConfigurationToUI(encoderConfig, ref this.menu_remote_VolRotary_rotary_WPVOL_EU);
                            }
                            else if (files3[k].Contains("version.json"))
                            {
                                this.Helper_Version_ReadAndWriteConfigurationToUI(versionConfig);
                            }
                        }
                    }
                }
                else if (this.wallpanel_serialNumberShort.Contains("GN") || this.wallpanel_serialNumberShort.Contains("GM"))
                {
                    // WPBT_EU
                    this.ActiveRemoteControlType = RemoteControlEnumType.WPBT_EU;
                    // WPBT_EU follows the WPBT flow. "bt.cfg" is passed through as raw text, and
                    // only a file whose name contains "version" is parsed as JSON.
                    string[] files4 = Directory.GetFiles(slavesFolderPath + "\\" + this.wallpanel_serialNumberShort + "\\");
                    for (int l = 0; l < files4.Length; l++)
                    {
                        FileStream fileStream4 = new FileStream(files4[l], FileMode.Open, FileAccess.Read);
                        StreamReader streamReader4 = new StreamReader(fileStream4, System.Text.Encoding.UTF8);
                        string stringBT = streamReader4.ReadToEnd().Trim();
                        streamReader4.Close();
                        fileStream4.Close();
                        RepoConfig.Config_Version versionConfig = new RepoConfig.Config_Version();
                        string fileName = Path.GetFileName(files4[l]);
                        if (fileName.Contains("version"))
                        {
                            versionConfig = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(stringBT);
                        }
                        // The EU readback helper must run before its element refresh, in the same
                        // order as the WPBT branch.
                        if (files4[l].Contains("bt.cfg"))
                        {
                            this.Helper_Remote_ReadBackWPBT_EU_ConfigAndPopulateUI(stringBT);
                            this.Helper_WPBT_EU_UpdateUIElement();
                        }
                        else if (files4[l].Contains("version.json"))
                        {
                            this.Helper_Version_ReadAndWriteConfigurationToUI(versionConfig);
                        }
                    }
                }
                else if (this.wallpanel_serialNumberShort.Contains("GC"))
                {
                    // The type is set before any file is read, so it stays Z624PS even if a later
                    // file throws.
                    this.ActiveRemoteControlType = RemoteControlEnumType.Z624PS;
                    // Z624PS
                    string[] files = Directory.GetFiles(slavesFolderPath + "\\" + this.wallpanel_serialNumberShort);
                    // For Z624PS only version data reaches the UI. Button and LED files are
                    // parsed, and any exception from their converters still ends the readback.
                    for (int i = 0; i < files.Length; i++)
                    {
                        FileStream fileStream = new FileStream(files[i], FileMode.Open, FileAccess.Read);
                        StreamReader streamReader = new StreamReader(fileStream, System.Text.Encoding.UTF8);
                        string fileText = streamReader.ReadToEnd().Trim();
                        streamReader.Close();
                        fileStream.Close();
                        RepoConfig.Config_Button buttonConfig = new RepoConfig.Config_Button
                        {
                            Btn = new RepoConfig.Config_ButtonX()
                        };
                        RepoConfig.Config_Led ledConfig = new RepoConfig.Config_Led
                        {
                            Led = new RepoConfig.Config_LedX()
                        };
                        RepoConfig.Config_Encoder encoderConfig = new RepoConfig.Config_Encoder
                        {
                            Encoder = new RepoConfig.Config_EncoderX()
                        };
                        RepoConfig.Config_Version versionConfig = new RepoConfig.Config_Version();
                        string fileName = Path.GetFileName(files[i]);
                        // The same "btnenc.json" guard as the four-button layouts keeps that file
                        // out of the button converter.
                        if (!fileName.Contains("btnenc.json"))
                        {
                            // This branch has no "enc" converter step, so an encoder file is read
                            // but never parsed.
                            if (fileName.Contains("btn"))
                            {
                                buttonConfig = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject(fileText);
                            }
                            else if (fileName.Contains("led"))
                            {
                                ledConfig = Helper_AccessoryFunctionHelpers.Helper_Led_ConvertJSONStringToObject(fileText);
                            }
                            else if (fileName.Contains("version"))
                            {
                                versionConfig = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(fileText);
                            }
                            // The parsed version goes to the UI only when its AppVersion is not
                            // "0.0.0".
                            if (files[i].Contains("version.json") && versionConfig.AppVersion != "0.0.0")
                            {
                                this.Helper_Version_ReadAndWriteConfigurationToUI(versionConfig);
                            }
                        }

                    }
                }
                else
                {
                    // With no matching substring, no files are read and the type is cleared to
                    // None. The method still reaches the final return and reports true.
                    this.ActiveRemoteControlType = RemoteControlEnumType.None;
                }
          
            }
            catch (Exception ex)
            {
                // The alert appends the exception's message and uses an OK button, unlike the
                // Continue button on the missing-folder alerts. Returning false here tells the
                // caller the readback stopped early.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to readback wallpanels configurations. Error is " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
                return false;
            }

            // This point is reached after the chosen branch has gone through every top-level file
            // in the panel folder without an exception, or when no branch matched.
            return true;
        }
        #endregion
        #endregion
    }

}
