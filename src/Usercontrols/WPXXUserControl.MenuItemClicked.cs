/*
 * Handles the zone-selector menus of the wall-panel control and works out which remote type the
 * control shows. MenuItemClicked reads the clicked MenuItem's MenuItemData, climbs the logical
 * tree to its ComboBox and then the visual tree to a Grid whose Tag encodes the button position,
 * copies the item's header into the matching text box for ActiveRemoteControlType, and marks the
 * panel changed. Helper_Tab_AllocateRemotesSerialNumber scans per-device folders under the roaming
 * slave folder, matches one to Wallpanel_Index, records its serials and config version, and sets
 * ActiveRemoteControlType from codes in the folder name. The handler's text-box branches all key
 * off that type, so it decides which boxes a click can reach.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Xceed.Wpf.Toolkit;
using Xceed.Wpf.Toolkit.Core.Input;
using Xceed.Wpf.Toolkit.Primitives;
using PelteNia.Repository;
using PelteNia.Helpers;
using System.Diagnostics.Eventing.Reader;
using PelteNia.DialogBoxes;

namespace PelteNia.Usercontrols
{
    /// <summary>
    /// Interaction logic for WPXXUserControl.xaml
    /// </summary>
    public partial class WPXXUserControl : UserControl
    {
        #region Zone Selector
        /// <summary>
        /// Click handler shared by zone-selector menu items. It needs three things from the tree:
        /// the item's MenuItemData Tag, the owning ComboBox, and a Grid ancestor whose Tag starts
        /// with a one-letter type and a one-digit button index. The index then picks which text box
        /// of the active remote type receives the item's Header.
        /// </summary>
        private void MenuItemClicked(object sender, RoutedEventArgs e)
        {
            // The unboxing cast requires each menu item wired to this handler to carry a
            // MenuItemData in Tag, as MenuItem_Create_Disabled does; any other Tag type throws
            // InvalidCastException.
            MenuItemData menuItemData = (MenuItemData)((MenuItem)sender).Tag;
            // Substring(0, 2) requires the item code to be at least two characters long. The
            // Disabled item's code "zz" meets that exactly, while a null code throws on ToString.
            string valueType = menuItemData.Tag.ToString().Substring(0, 2);
            // The logical tree is used from the menu item because WPF hosts dropdown content in a
            // separate popup visual tree, so a visual walk from the item would not arrive at the
            // ComboBox.
            ComboBox zoneSelector = FindLogicalParent<ComboBox>((DependencyObject)sender);
            // From the ComboBox the visual tree is walked to the nearest enclosing Grid, whose Tag
            // holds the position code decoded next.
            Grid parent = FindVisualParent<Grid>(zoneSelector);
            // Character 0 of the Grid Tag is a type letter and character 1 a button index, so the
            // Tag needs at least two characters. For example, a Tag of "n3" yields type "n" and
            // index 3.
            string type = parent.Tag.ToString().Substring(0, 1);
            bool flag_no_special_option = type == "n";
            int index_of_button = -1;
            // int.TryParse overwrites its out argument with 0 on failure, so the -1 start value is
            // lost. A non-digit second character, as in "nx", gives index 0 and targets the first
            // button rather than a default branch.
            int.TryParse(parent.Tag.ToString().Substring(1, 1), out index_of_button);
            // Runs before any text box is updated, receiving the active remote type and the parsed
            // button index.
            Helper_HideZoneSelector(this.ActiveRemoteControlType, index_of_button);
            // Each branch below maps the index onto the text boxes of one remote type. Types with
            // no branch here (WPBT, WPBT_EU, Z624PS, None) update no text box but still reach the
            // Tag and change-flag steps at the end.
            if (this.ActiveRemoteControlType == RemoteControlEnumType.WP10)
            {
                // Ten-button layout: indices 0 to 9 map to button1 through button10. For example,
                // index 4 writes the header into textBox_remote_10Buttons_button5.
                switch (index_of_button)
                {
                        case 0:
                            textBox_remote_10Buttons_button1.Text = ((MenuItem)sender).Header.ToString();
                            break;
                        case 1:
                            textBox_remote_10Buttons_button2.Text = ((MenuItem)sender).Header.ToString();
                            break;
                        case 2:
                            textBox_remote_10Buttons_button3.Text = ((MenuItem)sender).Header.ToString();
                            break;
                        case 3:
                            textBox_remote_10Buttons_button4.Text = ((MenuItem)sender).Header.ToString();
                            break;
                        case 4:
                            textBox_remote_10Buttons_button5.Text = ((MenuItem)sender).Header.ToString();
                            break;
                        case 5:
                            textBox_remote_10Buttons_button6.Text = ((MenuItem)sender).Header.ToString();
                            break;
                        case 6:
                            textBox_remote_10Buttons_button7.Text = ((MenuItem)sender).Header.ToString();
                            break;
                        case 7:
                            textBox_remote_10Buttons_button8.Text = ((MenuItem)sender).Header.ToString();
                            break;
                        case 8:
                            textBox_remote_10Buttons_button9.Text = ((MenuItem)sender).Header.ToString();
                            break;
                        case 9:
                            textBox_remote_10Buttons_button10.Text = ((MenuItem)sender).Header.ToString();
                            break;
                        // Any index outside 0 to 9 writes "Disabled" into the button10 box and
                        // logs the index to the console.
                        default:
                            textBox_remote_10Buttons_button10.Text = "Disabled";
                            System.Console.WriteLine("6 buttons Switch param value not found, param was {0}", index_of_button);
                            break;
                }
            }
            else if (this.ActiveRemoteControlType == RemoteControlEnumType.WP4R)
            {
                // Four buttons plus a rotary: indices 0 to 3 are the buttons and index 4 is the
                // rotary box.
                switch (index_of_button)
                {
                        case 0:
                            textBox_remote_4ButtonsWithVol_button1.Text = ((MenuItem)sender).Header.ToString();
                            break;
                        case 1:
                            textBox_remote_4ButtonsWithVol_button2.Text = ((MenuItem)sender).Header.ToString();
                            break;
                        case 2:
                            textBox_remote_4ButtonsWithVol_button3.Text = ((MenuItem)sender).Header.ToString();
                            break;
                        case 3:
                            textBox_remote_4ButtonsWithVol_button4.Text = ((MenuItem)sender).Header.ToString();
                            break;
                        case 4:
                            textBox_remote_4ButtonsWithVol_rotary.Text = ((MenuItem)sender).Header.ToString();
                            break;
                        // An out-of-range index sets the rotary box to "Disabled" and logs the
                        // index.
                        default:
                            textBox_remote_4ButtonsWithVol_rotary.Text = "Disabled";
                            System.Console.WriteLine("4 buttons w Rotary Switch param value not found, param was {0}", index_of_button);
                            break;
                }
            }
            else if (this.ActiveRemoteControlType == RemoteControlEnumType.WPVOL)
            {
                // This remote has a single rotary, so the parsed index is ignored and any click
                // lands in this box.
                textBox_remote_VolRotary_rotary.Text = ((MenuItem)sender).Header.ToString();
            }
            else if (this.ActiveRemoteControlType == RemoteControlEnumType.WP4S)
            {
                // Indices 0 to 3 map to button1 through button4. Anything else only logs and
                // leaves every text box as it was.
                switch (index_of_button)
                {
                    case 0:
                        textBox_remote_4Buttons_button1_WP4S.Text = ((MenuItem)sender).Header.ToString();
                        break;
                    case 1:
                        textBox_remote_4Buttons_button2_WP4S.Text = ((MenuItem)sender).Header.ToString();
                        break;
                    case 2:
                        textBox_remote_4Buttons_button3_WP4S.Text = ((MenuItem)sender).Header.ToString();
                        break;
                    case 3:
                        textBox_remote_4Buttons_button4_WP4S.Text = ((MenuItem)sender).Header.ToString();
                        break;
                    default:
                        System.Console.WriteLine("WP4S switch param value not found, param was {0}", index_of_button);
                        break;
                }
            }
            else if (this.ActiveRemoteControlType == RemoteControlEnumType.WP4S_EU)
            {
                // Same 0 to 3 mapping as WP4S, onto the _WP4S_EU boxes; out-of-range indices only
                // log.
                switch (index_of_button)
                {
                    case 0:
                        textBox_remote_4Buttons_button1_WP4S_EU.Text = ((MenuItem)sender).Header.ToString();
                        break;
                    case 1:
                        textBox_remote_4Buttons_button2_WP4S_EU.Text = ((MenuItem)sender).Header.ToString();
                        break;
                    case 2:
                        textBox_remote_4Buttons_button3_WP4S_EU.Text = ((MenuItem)sender).Header.ToString();
                        break;
                    case 3:
                        textBox_remote_4Buttons_button4_WP4S_EU.Text = ((MenuItem)sender).Header.ToString();
                        break;
                    default:
                        System.Console.WriteLine("WP4S switch param value not found, param was {0}", index_of_button);
                        break;
                }
            }
            else if (this.ActiveRemoteControlType == RemoteControlEnumType.WP4M)
            {
                // Same 0 to 3 mapping onto the _WP4M boxes.
                switch (index_of_button)
                {
                    case 0:
                        textBox_remote_4Buttons_button1_WP4M.Text = ((MenuItem)sender).Header.ToString();
                        break;
                    case 1:
                        textBox_remote_4Buttons_button2_WP4M.Text = ((MenuItem)sender).Header.ToString();
                        break;
                    case 2:
                        textBox_remote_4Buttons_button3_WP4M.Text = ((MenuItem)sender).Header.ToString();
                        break;
                    case 3:
                        textBox_remote_4Buttons_button4_WP4M.Text = ((MenuItem)sender).Header.ToString();
                        break;
                    default:
                        System.Console.WriteLine("WP4M switch param value not found, param was {0}", index_of_button);
                        break;
                }
            }
            else if (this.ActiveRemoteControlType == RemoteControlEnumType.WP4M_EU)
            {
                // Same 0 to 3 mapping onto the _WP4M_EU boxes.
                switch (index_of_button)
                {
                    case 0:
                        textBox_remote_4Buttons_button1_WP4M_EU.Text = ((MenuItem)sender).Header.ToString();
                        break;
                    case 1:
                        textBox_remote_4Buttons_button2_WP4M_EU.Text = ((MenuItem)sender).Header.ToString();
                        break;
                    case 2:
                        textBox_remote_4Buttons_button3_WP4M_EU.Text = ((MenuItem)sender).Header.ToString();
                        break;
                    case 3:
                        textBox_remote_4Buttons_button4_WP4M_EU.Text = ((MenuItem)sender).Header.ToString();
                        break;
                    default:
                        System.Console.WriteLine("WP4M switch param value not found, param was {0}", index_of_button);
                        break;
                }
            }
            else if (this.ActiveRemoteControlType == RemoteControlEnumType.WP4R_EU)
            {
                // Follows the WP4R layout (0 to 3 are buttons, 4 is the rotary) on the _WP4R_EU
                // boxes. Here, though, an out-of-range index only logs and does not touch the
                // rotary box.
                switch (index_of_button)
                {
                    case 0:
                        textBox_remote_4ButtonsWithVol_button1_WP4R_EU.Text = ((MenuItem)sender).Header.ToString();
                        break;
                    case 1:
                        textBox_remote_4ButtonsWithVol_button2_WP4R_EU.Text = ((MenuItem)sender).Header.ToString();
                        break;
                    case 2:
                        textBox_remote_4ButtonsWithVol_button3_WP4R_EU.Text = ((MenuItem)sender).Header.ToString();
                        break;
                    case 3:
                        textBox_remote_4ButtonsWithVol_button4_WP4R_EU.Text = ((MenuItem)sender).Header.ToString();
                        break;
                    case 4:
                        textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Text = ((MenuItem)sender).Header.ToString();
                        break;
                    default:
                        System.Console.WriteLine("WP4R_EU Switch param value not found, param was {0}", index_of_button);
                        break;
                }
            }
            else if (this.ActiveRemoteControlType == RemoteControlEnumType.WPVOL_EU)
            {
                // Single rotary like WPVOL; the index is ignored.
                textBox_remote_VolRotary_rotary_WPVOL_EU.Text = ((MenuItem)sender).Header.ToString();
            }
            // inform the zone selector of data changes
            zoneSelector.Tag = ((MenuItem)sender).Tag;
            // inform the window have change
            wallpanelHasChangedFlag = true;
        }

        #endregion

        
        #region Checker_LCD_Backlight_Active_Method

        /* Show a pop up alert message */
        private void Helper_Popup_ShowErrorDialog(String message)
        {
            // Delegates to MainWindowHelper with a fixed "Attention" title and a single OK button;
            // the caller supplies only the message text.
            MainWindowHelper.Helper_Popup_ShowAlertMessage(message, "Attention", PromptAlertWindowButtonEnum.OK);
        }

        #endregion


        /// <summary>
        /// Returns the nearest visual ancestor of type T. The walk starts at the parent, so the
        /// child itself is never returned. Each recursive call climbs one level, and the result is
        /// null once the root is passed without a match.
        /// </summary>
        public static T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);
            // The top of the visual tree was reached without finding T.
            if (parentObject == null)
            {
                return null;
            }
            // The as-cast gives null for a non-T ancestor, which sends the walk one level higher.
            T parent = parentObject as T;
            if (parent != null)
            {
                return parent;
            }
            return FindVisualParent<T>(parentObject);
        }

        /// <summary>
        /// Same search as FindVisualParent but over the logical tree. MenuItemClicked uses it to
        /// get from a menu item to its ComboBox.
        /// </summary>
        public static T FindLogicalParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parentObject = LogicalTreeHelper.GetParent(child);
            if (parentObject == null)
            {
                return null;
            }
            T parent = parentObject as T;
            if (parent != null)
            {
                return parent;
            }
            return FindLogicalParent<T>(parentObject);
        }


        /// <summary>
        /// Finds the stored device folder whose wall-panel index equals Wallpanel_Index. It copies
        /// that folder's short serial (the folder name), full serial and config version into
        /// fields, then derives ActiveRemoteControlType from codes in the short serial. Returns
        /// false only when an exception was caught and reported; a scan that matches nothing still
        /// returns true.
        /// </summary>
        private bool Helper_Tab_AllocateRemotesSerialNumber()
        {
            try
            {
                var stripped_wallpanelSerialNumber = "";
                string path = @Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName();
                // Full paths of the immediate subfolders, one per stored device. A missing root
                // folder throws, and the catch below reports it.
                string[] getDir = Directory.GetDirectories(path);
                // With no subfolders there is no remote to show, so the type becomes None.
                if(getDir.Length > 0)
                {
                    RepoConfig.Config_Version current_wallpanel_version = new RepoConfig.Config_Version();
                    foreach (string keys in getDir)
                    {
                        // Each subfolder must contain version.json. If one does not, the exception
                        // leaves the loop and the remaining folders are not examined.
                        FileStream fs = new FileStream(keys + "\\version.json", FileMode.Open, FileAccess.Read);
                        StreamReader sr = new StreamReader(fs, Encoding.UTF8);
                        String line = sr.ReadToEnd().Trim();
                        sr.Close(); fs.Close();
                        // Reassigned on every pass, so no index or serial carries over from the
                        // previous folder.
                        current_wallpanel_version = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(line);

                        //Note wpIndex is not in the version.json for old config version, so wp index in slave.cfg will be load 
                        if (current_wallpanel_version.WallpanelIndex == "")
                        {
                            // Fallback source for the index: slave.cfg in the same folder, read
                            // only when version.json left WallpanelIndex empty.
                            string slaveCfg_directory = keys + "\\slave.cfg";
                            if (File.Exists(slaveCfg_directory))
                            {
                                FileStream fs_slave = new FileStream(slaveCfg_directory, FileMode.Open, FileAccess.Read);
                                StreamReader sr_slave = new StreamReader(fs_slave, Encoding.UTF8);
                                String line_slave = sr_slave.ReadToEnd().Trim();
                                sr_slave.Close(); fs_slave.Close();
                                var current_wallpanel_cfg = Helper_AccessoryFunctionHelpers.Helper_SlaveCfg_ConvertJSONStringToObject(line_slave);

                                string wp_index_alphabet = "";
                                string wp_index_number = "";

                                // Bus numbers 0 to 3 become letters A to D; any other bus leaves
                                // the letter empty.
                                if (current_wallpanel_cfg.bus == 0)
                                {
                                    wp_index_alphabet = "A";
                                }
                                else if (current_wallpanel_cfg.bus == 1)
                                {
                                    wp_index_alphabet = "B";
                                }
                                else if (current_wallpanel_cfg.bus == 2)
                                {
                                    wp_index_alphabet = "C";
                                }
                                else if (current_wallpanel_cfg.bus == 3)
                                {
                                    wp_index_alphabet = "D";
                                }

                                // Slots 1 to 4 become digits 1 to 4; slot 0 or anything above 4
                                // leaves the digit empty.
                                if (current_wallpanel_cfg.slot == 1)
                                {
                                    wp_index_number = "1";
                                }
                                else if (current_wallpanel_cfg.slot == 2)
                                {
                                    wp_index_number = "2";
                                }
                                else if (current_wallpanel_cfg.slot == 3)
                                {
                                    wp_index_number = "3";
                                }
                                else if (current_wallpanel_cfg.slot == 4)
                                {
                                    wp_index_number = "4";
                                }

                                // Both parts are required. For example, bus 2 and slot 3 give
                                // "C3"; if either is out of range, WallpanelIndex stays empty.
                                if (wp_index_alphabet != "" && wp_index_number != "")
                                {
                                    current_wallpanel_version.WallpanelIndex = wp_index_alphabet + wp_index_number;
                                }
                                // Logged even when no index could be built, in which case nothing
                                // follows "to WP: ".
                                Console.WriteLine("Assigned WP:" + current_wallpanel_cfg.model +" to WP: " + current_wallpanel_version.WallpanelIndex);
                            }
                            else
                            {
                                Console.WriteLine("WallpanelIndex in Version.json and Slave cfg does not exist. Cannot load the wallpanel to the respective window");
                                // With neither index source the folder cannot be matched, so it is
                                // skipped and the scan continues.
                                continue;
                            }       
                        }

                        // Only a folder whose derived index equals this control's Wallpanel_Index
                        // is considered.
                        if (current_wallpanel_version.WallpanelIndex == Wallpanel_Index)
                        {
                            // Contains runs on the full folder path, not just its last segment, so
                            // a code appearing anywhere in the path qualifies. A folder with the
                            // right index but none of these codes is passed over and the scan goes
                            // on.
                            if (keys.Contains("EH") || keys.Contains("FP") ||
                                keys.Contains("EJ") || keys.Contains("FN") ||
                                keys.Contains("FM") || keys.Contains("FQ") ||
                                keys.Contains("EW") || keys.Contains("FR") ||
                                keys.Contains("GT") || keys.Contains("GU") || //WP4S
                                keys.Contains("GR") || keys.Contains("GS") || //WP4S_EU
                                keys.Contains("HB") || keys.Contains("HC") || //WP4M
                                keys.Contains("HD") || keys.Contains("HE") || //WP4M_EU
                                keys.Contains("GR") || keys.Contains("GS") || //WP4S_EU
                                keys.Contains("GJ") || keys.Contains("GH") || //WP4R_EU
                                keys.Contains("GL") || keys.Contains("GK") || //WPVOL_EU
                                keys.Contains("GN") || keys.Contains("GM") || //WPBT_EU
                                keys.Contains("GC"))
                            {
                                // Keeps the text after the last backslash, i.e. the folder name.
                                // For a path ending in "\abcd", the start is LastIndexOf + 1 and
                                // the length is Length - LastIndexOf - 1, giving "abcd".
                                this.wallpanel_serialNumberShort = keys.Substring(keys.LastIndexOf("\\") + 1, keys.Length - keys.LastIndexOf("\\") - 1);
                                this.configVersionNumber = current_wallpanel_version.ConfigVersionNumber;
                                this.wallpanel_serialNumberFull = current_wallpanel_version.SerialNumber;
                                // The first qualifying folder wins; later folders are not read.
                                break;
                            }
                        }
                    }
                    // Classification reads the field, not the loop variable, so when no folder
                    // matched in this call it uses whatever wallpanel_serialNumberShort already
                    // held. Tests run top to bottom and stop at the first hit: a name containing
                    // both "EH" and "GT" becomes WP4R.
                    if (this.wallpanel_serialNumberShort.Contains("EH") || this.wallpanel_serialNumberShort.Contains("FP"))
                    {
                        this.ActiveRemoteControlType = RemoteControlEnumType.WP4R;
                    }
                    else if ((this.wallpanel_serialNumberShort.Contains("EJ") || this.wallpanel_serialNumberShort.Contains("FN")))
                    {
                        this.ActiveRemoteControlType = RemoteControlEnumType.WP10;
                    }
                    else if ((this.wallpanel_serialNumberShort.Contains("FM") || this.wallpanel_serialNumberShort.Contains("FQ")))
                    {
                        this.ActiveRemoteControlType = RemoteControlEnumType.WPVOL;
                    }
                    else if ((this.wallpanel_serialNumberShort.Contains("EW") || this.wallpanel_serialNumberShort.Contains("FR")))
                    {
                        this.ActiveRemoteControlType = RemoteControlEnumType.WPBT;
                    }
                    else if ((this.wallpanel_serialNumberShort.Contains("GT") || this.wallpanel_serialNumberShort.Contains("GU")))
                    {
                        this.ActiveRemoteControlType = RemoteControlEnumType.WP4S;
                    }
                    else if ((this.wallpanel_serialNumberShort.Contains("GR") || this.wallpanel_serialNumberShort.Contains("GS")))
                    {
                        this.ActiveRemoteControlType = RemoteControlEnumType.WP4S_EU;
                    }
                    else if ((this.wallpanel_serialNumberShort.Contains("HB") || this.wallpanel_serialNumberShort.Contains("HC")))
                    {
                        this.ActiveRemoteControlType = RemoteControlEnumType.WP4M;
                    }
                    else if ((this.wallpanel_serialNumberShort.Contains("HD") || this.wallpanel_serialNumberShort.Contains("HE")))
                    {
                        this.ActiveRemoteControlType = RemoteControlEnumType.WP4M_EU;
                    }
                    else if ((this.wallpanel_serialNumberShort.Contains("GJ") || this.wallpanel_serialNumberShort.Contains("GH")))
                    {
                        this.ActiveRemoteControlType = RemoteControlEnumType.WP4R_EU;
                    }
                    else if ((this.wallpanel_serialNumberShort.Contains("GL") || this.wallpanel_serialNumberShort.Contains("GK")))
                    {
                        this.ActiveRemoteControlType = RemoteControlEnumType.WPVOL_EU;
                    }
                    else if ((this.wallpanel_serialNumberShort.Contains("GN") || this.wallpanel_serialNumberShort.Contains("GM")))
                    {
                        this.ActiveRemoteControlType = RemoteControlEnumType.WPBT_EU;
                    }
                    else if (this.wallpanel_serialNumberShort.Contains("GC"))
                    {
                        // "GC" is tested last, so it decides the type only when none of the code
                        // pairs above matched.
                        this.ActiveRemoteControlType = RemoteControlEnumType.Z624PS;
                    }
                    else
                    {
                        // A short serial containing none of the listed codes resets the type to
                        // None.
                        this.ActiveRemoteControlType = RemoteControlEnumType.None;
                    }
                }
                else
                {
                    this.ActiveRemoteControlType = RemoteControlEnumType.None;
                }
            }
            catch (Exception e)
            {
                // Any exception in the scan, including file read and parse failures, is shown to
                // the user and turned into a false result. Fields assigned before the failure keep
                // their new values.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to allocate wallpanel index with serial number. Error is " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
                return false;
            }
            return true;
        }
    }
}
