/*
 * Loads a device's Bluetooth configuration text into the settings controls and keeps this
 * wall-panel control's status, identify toggle and button visuals in step with the device. The
 * config parser splits the text into lines, matches each line by key substring and writes the
 * values straight into toggles, text boxes, an up-down and radio buttons. Other helpers derive
 * enabled and visibility states from those controls, restyle output buttons from a flags value,
 * and send identify on/off console commands through the main window, reverting the toggle when a
 * command gets an empty reply. The text of online_status ("ONLINE"/"OFFLINE"),
 * sendIdentifyCmdOffFlag and wallpanelHasChangedFlag are the shared state that ties the status,
 * identify and save-warning paths together.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Xceed.Wpf.Toolkit;
using PelteNia.Helpers;
using PelteNia.Repository;
using static PelteNia.Constants;
using static PelteNia.MainWindowHelper;

namespace PelteNia.Usercontrols
{
    /// <summary>
    /// Interaction logic for WPXXUserControl.xaml
    /// </summary>
    public partial class WPXXUserControl : UserControl
    {
        /// <summary>
        /// Parses newline-separated KEY=value lines and pushes each recognised value into the
        /// matching Bluetooth control; returns true only if every line was processed without an
        /// exception. configString must not be null: Split runs before the try, so a null argument
        /// throws to the caller instead of showing the popup.
        /// </summary>
        public bool Helper_Remote_ReadBackWPBT_EU_ConfigAndPopulateUI(string configString)
        {
            // Stays false unless the loop finishes, so any exception makes the method return
            // false.
            bool ret = false;

            string val = string.Empty;
            // Splitting only on '\n' leaves a trailing '\r' on each line of CRLF text; the Trim
            // below removes it along with spaces.
            string[] strArray = configString.Split('\n');

            if (strArray == null)
            {
                return false;
            }

            try
            {
                // Branch order matters because Contains matches anywhere in the line: the first
                // branch whose key appears wins. For example, a BT_NAME line whose quoted value
                // holds "PIN=" is still treated as a name, because BT_NAME is tested first.
                for (int index = 0; index < strArray.Length; index++)
                {
                    strArray[index] = strArray[index].Trim();

                    // A '#' anywhere in the line skips the whole line, not only a leading one, so
                    // a Bluetooth name that contains '#' is never loaded.
                    if (strArray[index].Contains("#"))
                    {
                        // don't processing this line
                    }
                    else if (strArray[index].Contains("CONFIG_VERSION="))
                    {
                        // Keeps everything after the first '='; the result is only stored in val
                        // and goes to no control.
                        val = strArray[index].Substring(strArray[index].IndexOf("=") + 1, strArray[index].Length - (strArray[index].IndexOf("=") + 1));
                    }
                    else if (strArray[index].Contains("BT_NAME="))
                    {
                        // Expects the value in double quotes, with the closing quote as the last
                        // character: it starts after the first quote and drops the final
                        // character. Example: BT_NAME="Kitchen" is 17 characters, the first quote
                        // is at 8, so start is 9 and length is 17-10=7, giving Kitchen.
                        val = strArray[index].Substring(strArray[index].IndexOf("\"") + 1, strArray[index].Length - (strArray[index].IndexOf("\"") + 2));
                        textbox_bluetoothName_WPBT_EU.Text = val;
                    }
                    else if (strArray[index].Contains("PIN_ENABLED="))
                    {
                        // Start is one past the first '=' and length is the rest of the line.
                        // Example: "PIN_ENABLED=true" has '=' at 11, so start is 12, length
                        // 16-12=4, giving "true".
                        val = strArray[index].Substring(strArray[index].IndexOf("=") + 1, strArray[index].Length - (strArray[index].IndexOf("=") + 1));

                        // The match ignores case ("true", "True" and "TRUE" all check the toggle).
                        // Any other value, including an empty one, unchecks it.
                        if (val.ToUpper() == "TRUE")
                        {
                            toggle_requirePIN_WPBT_EU.IsChecked = true;
                        }
                        else
                        {
                            toggle_requirePIN_WPBT_EU.IsChecked = false;
                        }
                    }
                    else if (strArray[index].Contains("PHONE_ENABLED="))
                    {
                        val = strArray[index].Substring(strArray[index].IndexOf("=") + 1, strArray[index].Length - (strArray[index].IndexOf("=") + 1));

                        // Same case-insensitive TRUE rule as PIN_ENABLED; anything else turns
                        // phone calling off.
                        if (val.ToUpper() == "TRUE")
                        {
                            toggle_supportPhoneCalling_WPBT_EU.IsChecked = true;
                        }
                        else
                        {
                            toggle_supportPhoneCalling_WPBT_EU.IsChecked = false;
                        }
                    }
                    else if (strArray[index].Contains("PIN="))
                    {
                        val = strArray[index].Substring(strArray[index].IndexOf("=") + 1, strArray[index].Length - (strArray[index].IndexOf("=") + 1));

                        // The value is only checked for being numeric. The original text, not the
                        // parsed number, goes into the box, so a PIN like "0012" keeps its leading
                        // zeros. A non-numeric value is replaced with "0".
                        if (!double.TryParse(val, out double result))
                        {
                            val = "0";
                        }

                        textbox_bluetoothPIN_WPBT_EU.Text = val;
                    }
                    else if (strArray[index].Contains("PAIRING_TIMEOUT_ENABLED="))
                    {
                        val = strArray[index].Substring(strArray[index].IndexOf("=") + 1, strArray[index].Length - (strArray[index].IndexOf("=") + 1));

                        // Same case-insensitive TRUE rule; any other value unchecks the
                        // pairing-timeout toggle.
                        if (val.ToUpper() == "TRUE")
                        {
                            toggle_pairingMode_WPBT_EU.IsChecked = true;
                        }
                        else
                        {
                            toggle_pairingMode_WPBT_EU.IsChecked = false;
                        }
                    }
                    else if (strArray[index].Contains("TIMEOUT_PERIOD="))
                    {
                        val = strArray[index].Substring(strArray[index].IndexOf("=") + 1, strArray[index].Length - (strArray[index].IndexOf("=") + 1));

                        // A value that is not an integer leaves the up-down at its previous value
                        // instead of resetting it.
                        if (Int32.TryParse(val, out int _result))
                        {
                            upDown_TimeoutPeriod_WPBT_EU.Value = _result;
                        }
                    }
                    else if (strArray[index].Contains("PAIRING_MODE="))
                    {
                        val = strArray[index].Substring(strArray[index].IndexOf("=") + 1, strArray[index].Length - (strArray[index].IndexOf("=") + 1));

                        // Only an exact lowercase "f" selects always-forget. Any other value,
                        // including "F" or an empty one, selects remember-devices.
                        if (val == "f")
                        {
                            radioButton_mode_alwaysforget_WPBT_EU.IsChecked = true;
                        }
                        else
                        {
                            radioButton_mode_rememberdevices_WPBT_EU.IsChecked = true;
                        }
                    }
                    else
                    {
                        // Blank lines also land here, because an empty trimmed line matches no
                        // key.
                        Console.WriteLine("Unknown command, command is: " + strArray[index]);
                    }
                } // end of for loop

                // Controls updated before an exception keep their new values even though the
                // method then returns false.
                ret = true;
            }
            catch (Exception ex)
            {
                // The popup is the only error report and the method then returns false. The text
                // shown says "writing" although this path reads configuration.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed writing bluetooth configuration, error is:" + ex.Message, "Error", DialogBoxes.PromptAlertWindowButtonEnum.OK);
            }

            return ret;
        }

        /// <summary>
        /// Enables the PIN box only when require-PIN is on, and the timeout up-down only when the
        /// pairing-timeout toggle is on. IsChecked is a nullable bool, so comparing with true
        /// treats the indeterminate (null) state as off. The parser above only sets IsChecked, so
        /// this has to run afterwards for the enabled states to match the loaded values.
        /// </summary>
        private void Helper_WPBT_EU_UpdateUIElement()
        {
            if (toggle_requirePIN_WPBT_EU.IsChecked == true)
            {
                textbox_bluetoothPIN_WPBT_EU.IsEnabled = true;
            }
            else
            {
                textbox_bluetoothPIN_WPBT_EU.IsEnabled = false;
            }

            if (toggle_pairingMode_WPBT_EU.IsChecked == true)
            {
                upDown_TimeoutPeriod_WPBT_EU.IsEnabled = true;
            }
            else
            {
                upDown_TimeoutPeriod_WPBT_EU.IsEnabled = false;
            }
        }

        #region ZoneX_WallpanelY UI Updates
        /// <summary>
        /// Shows or hides the four enable indicators of one remote button; btnIndex is zero-based,
        /// so index 2 affects the controls named button3. WP10 accepts 0–9 and WP4R accepts 0–3.
        /// Any other remote type or out-of-range index changes nothing.
        /// </summary>
        private void Helper_WPX_ButtonY_buttonStateZ_hide(RemoteControlEnumType remoteControlType, int btnIndex, bool hide)
        {
            if (remoteControlType == RemoteControlEnumType.WP10)
            {
                if (btnIndex >= 0 && btnIndex < 10)
                {
                    switch (btnIndex)
                    {
                        case 0:
                            if (hide)
                            {
                                // Hidden rather than Collapsed keeps the indicators' layout space,
                                // so the rest of the button row does not shift when they
                                // disappear.
                                button_remote_10Buttons_button1_enable1.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button1_enable2.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button1_enable3.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button1_enable4.Visibility = System.Windows.Visibility.Hidden;
                            }
                            else
                            {
                                button_remote_10Buttons_button1_enable1.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button1_enable2.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button1_enable3.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button1_enable4.Visibility = System.Windows.Visibility.Visible;
                            }
                            break;
                        case 1:
                            if (hide)
                            {
                                button_remote_10Buttons_button2_enable1.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button2_enable2.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button2_enable3.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button2_enable4.Visibility = System.Windows.Visibility.Hidden;
                            }
                            else
                            {
                                button_remote_10Buttons_button2_enable1.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button2_enable2.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button2_enable3.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button2_enable4.Visibility = System.Windows.Visibility.Visible;
                            }
                            break;
                        case 2:
                            if (hide)
                            {
                                button_remote_10Buttons_button3_enable1.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button3_enable2.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button3_enable3.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button3_enable4.Visibility = System.Windows.Visibility.Hidden;
                            }
                            else
                            {
                                button_remote_10Buttons_button3_enable1.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button3_enable2.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button3_enable3.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button3_enable4.Visibility = System.Windows.Visibility.Visible;
                            }
                            break;
                        case 3:
                            if (hide)
                            {
                                button_remote_10Buttons_button4_enable1.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button4_enable2.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button4_enable3.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button4_enable4.Visibility = System.Windows.Visibility.Hidden;
                            }
                            else
                            {
                                button_remote_10Buttons_button4_enable1.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button4_enable2.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button4_enable3.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button4_enable4.Visibility = System.Windows.Visibility.Visible;
                            }
                            break;
                        case 4:
                            if (hide)
                            {
                                button_remote_10Buttons_button5_enable1.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button5_enable2.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button5_enable3.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button5_enable4.Visibility = System.Windows.Visibility.Hidden;
                            }
                            else
                            {
                                button_remote_10Buttons_button5_enable1.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button5_enable2.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button5_enable3.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button5_enable4.Visibility = System.Windows.Visibility.Visible;
                            }
                            break;
                        case 5:
                            if (hide)
                            {
                                button_remote_10Buttons_button6_enable1.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button6_enable2.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button6_enable3.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button6_enable4.Visibility = System.Windows.Visibility.Hidden;
                            }
                            else
                            {
                                button_remote_10Buttons_button6_enable1.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button6_enable2.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button6_enable3.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button6_enable4.Visibility = System.Windows.Visibility.Visible;
                            }
                            break;
                        case 6:
                            if (hide)
                            {
                                button_remote_10Buttons_button7_enable1.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button7_enable2.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button7_enable3.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button7_enable4.Visibility = System.Windows.Visibility.Hidden;
                            }
                            else
                            {
                                button_remote_10Buttons_button7_enable1.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button7_enable2.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button7_enable3.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button7_enable4.Visibility = System.Windows.Visibility.Visible;
                            }
                            break;
                        case 7:
                            if (hide)
                            {
                                button_remote_10Buttons_button8_enable1.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button8_enable2.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button8_enable3.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button8_enable4.Visibility = System.Windows.Visibility.Hidden;
                            }
                            else
                            {
                                button_remote_10Buttons_button8_enable1.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button8_enable2.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button8_enable3.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button8_enable4.Visibility = System.Windows.Visibility.Visible;
                            }
                            break;
                        case 8:
                            if (hide)
                            {
                                button_remote_10Buttons_button9_enable1.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button9_enable2.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button9_enable3.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button9_enable4.Visibility = System.Windows.Visibility.Hidden;
                            }
                            else
                            {
                                button_remote_10Buttons_button9_enable1.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button9_enable2.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button9_enable3.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button9_enable4.Visibility = System.Windows.Visibility.Visible;
                            }
                            break;
                        case 9:
                            if (hide)
                            {
                                button_remote_10Buttons_button10_enable1.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button10_enable2.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button10_enable3.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_10Buttons_button10_enable4.Visibility = System.Windows.Visibility.Hidden;
                            }
                            else
                            {
                                button_remote_10Buttons_button10_enable1.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button10_enable2.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button10_enable3.Visibility = System.Windows.Visibility.Visible;
                                button_remote_10Buttons_button10_enable4.Visibility = System.Windows.Visibility.Visible;
                            }
                            break;
                        default:
                            Console.WriteLine("Helper_ButtonX_buttonEnableY_hide switch param not found. Param was " + btnIndex.ToString());
                            break;
                    }
                }
            } // end WP10 
            else if (remoteControlType == RemoteControlEnumType.WP4R)
            {
                // WP4R has only four buttons, so the range is 0–3 and the 4ButtonsWithVol controls
                // are used.
                if (btnIndex >= 0 && btnIndex < 4)
                {
                    switch (btnIndex)
                    {
                        case 0:
                            if (hide)
                            {
                                button_remote_4ButtonsWithVol_button1_enable1.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_4ButtonsWithVol_button1_enable2.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_4ButtonsWithVol_button1_enable3.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_4ButtonsWithVol_button1_enable4.Visibility = System.Windows.Visibility.Hidden;
                            }
                            else
                            {
                                button_remote_4ButtonsWithVol_button1_enable1.Visibility = System.Windows.Visibility.Visible;
                                button_remote_4ButtonsWithVol_button1_enable2.Visibility = System.Windows.Visibility.Visible;
                                button_remote_4ButtonsWithVol_button1_enable3.Visibility = System.Windows.Visibility.Visible;
                                button_remote_4ButtonsWithVol_button1_enable4.Visibility = System.Windows.Visibility.Visible;
                            }
                            break;
                        case 1:
                            if (hide)
                            {
                                button_remote_4ButtonsWithVol_button2_enable1.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_4ButtonsWithVol_button2_enable2.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_4ButtonsWithVol_button2_enable3.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_4ButtonsWithVol_button2_enable4.Visibility = System.Windows.Visibility.Hidden;
                            }
                            else
                            {
                                button_remote_4ButtonsWithVol_button2_enable1.Visibility = System.Windows.Visibility.Visible;
                                button_remote_4ButtonsWithVol_button2_enable2.Visibility = System.Windows.Visibility.Visible;
                                button_remote_4ButtonsWithVol_button2_enable3.Visibility = System.Windows.Visibility.Visible;
                                button_remote_4ButtonsWithVol_button2_enable4.Visibility = System.Windows.Visibility.Visible;
                            }
                            break;
                        case 2:
                            if (hide)
                            {
                                button_remote_4ButtonsWithVol_button3_enable1.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_4ButtonsWithVol_button3_enable2.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_4ButtonsWithVol_button3_enable3.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_4ButtonsWithVol_button3_enable4.Visibility = System.Windows.Visibility.Hidden;
                            }
                            else
                            {
                                button_remote_4ButtonsWithVol_button3_enable1.Visibility = System.Windows.Visibility.Visible;
                                button_remote_4ButtonsWithVol_button3_enable2.Visibility = System.Windows.Visibility.Visible;
                                button_remote_4ButtonsWithVol_button3_enable3.Visibility = System.Windows.Visibility.Visible;
                                button_remote_4ButtonsWithVol_button3_enable4.Visibility = System.Windows.Visibility.Visible;
                            }
                            break;
                        case 3:
                            if (hide)
                            {
                                button_remote_4ButtonsWithVol_button4_enable1.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_4ButtonsWithVol_button4_enable2.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_4ButtonsWithVol_button4_enable3.Visibility = System.Windows.Visibility.Hidden;
                                button_remote_4ButtonsWithVol_button4_enable4.Visibility = System.Windows.Visibility.Hidden;
                            }
                            else
                            {
                                button_remote_4ButtonsWithVol_button4_enable1.Visibility = System.Windows.Visibility.Visible;
                                button_remote_4ButtonsWithVol_button4_enable2.Visibility = System.Windows.Visibility.Visible;
                                button_remote_4ButtonsWithVol_button4_enable3.Visibility = System.Windows.Visibility.Visible;
                                button_remote_4ButtonsWithVol_button4_enable4.Visibility = System.Windows.Visibility.Visible;
                            }
                            break;

                        default:
                            Console.WriteLine("Helper_ButtonX_buttonStateY_hide switch param not found. Param was " + btnIndex.ToString());
                            break;
                    }
                }
            }


        }

        /// <summary>
        /// Records outputSelectorValue in SelectedOutputs and restyles each output button to match.
        /// It reaches the buttons from a sibling control: the sibling's parent must be a Grid, and
        /// that Grid's third child (Children[2]) must itself be a Grid whose direct children
        /// include the buttons. Any break in that layout throws, and the catch turns it into a
        /// popup.
        /// </summary>
        private void Helper_SetOutputSelectorValueFromSiblingControl(DependencyObject siblingControlReference, int outputSelectorValue)
        {
            // Both values start at -1, so the console lines at the end print -1 when an exception
            // stopped the method early.
            int zoneBitValue = -1;
            int chimeBitValue = -1;

            try
            {
                Grid parent = (VisualTreeHelper.GetParent(siblingControlReference as DependencyObject) as Grid).Children[2] as Grid;
                // Assigned before the button loop, so SelectedOutputs holds the new value even if
                // restyling later fails.
                SelectedOutputs = (OutputSelectorEnumType)outputSelectorValue;

                foreach (var child in parent.Children)
                {
                    // Only direct Button children are examined; buttons nested deeper in the Grid
                    // are not restyled.
                    if (child.GetType() == typeof(Button))
                    {
                        Button btn = child as Button;

                        // Only the last character of the Tag is read as a digit. A tag ending in
                        // "2" maps to Output3. A non-digit ending skips the button, and a null Tag
                        // throws into the catch.
                        if (Int32.TryParse(btn.Tag.ToString().Substring(btn.Tag.ToString().Length - 1, 1), out int result))
                        {
                            switch (result)
                            {
                                case 0:
                                    // Digits 0–3 map to Output1–Output4; a set flag gets the
                                    // active style, a clear one the inactive style.
                                    if (Helper_EnumHelpers.Helper_EnumIsSet<OutputSelectorEnumType>(SelectedOutputs, OutputSelectorEnumType.Output1))
                                    {
                                        // The indexer searches only this control's own Resources
                                        // (and its merged dictionaries), not ancestor or
                                        // application resources.
                                        btn.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                                    }
                                    else
                                    {
                                        btn.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                                    }
                                    break;
                                case 1:
                                    if (Helper_EnumHelpers.Helper_EnumIsSet<OutputSelectorEnumType>(SelectedOutputs, OutputSelectorEnumType.Output2))
                                    {
                                        btn.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                                    }
                                    else
                                    {
                                        btn.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                                    }
                                    break;
                                case 2:
                                    if (Helper_EnumHelpers.Helper_EnumIsSet<OutputSelectorEnumType>(SelectedOutputs, OutputSelectorEnumType.Output3))
                                    {
                                        btn.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                                    }
                                    else
                                    {
                                        btn.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                                    }
                                    break;
                                case 3:
                                    if (Helper_EnumHelpers.Helper_EnumIsSet<OutputSelectorEnumType>(SelectedOutputs, OutputSelectorEnumType.Output4))
                                    {
                                        btn.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                                    }
                                    else
                                    {
                                        btn.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                                    }
                                    break;
                                // Digits 4–9 parse successfully but match no output, so they are
                                // only logged.
                                default:
                                    Console.WriteLine("Switch param not found. Param was: " + result);
                                    break;
                            }
                        }
                    }
                }

                zoneBitValue = (int)SelectedOutputs;
                // SelectedOutputsChime is not changed here; it is read only for the diagnostic
                // output.
                chimeBitValue = (int)SelectedOutputsChime;
            }
            catch (Exception ex)
            {
                // Uses the Cancel button variant of the alert, unlike the config parser's OK
                // popup.
                Helper_Popup_ShowAlertMessage("Error in Helper_GetOutputSelectorValue, error is " + ex.Message.ToString(), "Error", PelteNia.DialogBoxes.PromptAlertWindowButtonEnum.Cancel);
            }

            Console.WriteLine("Zones Bit Value: " + zoneBitValue.ToString());
            Console.WriteLine("Chime Bit Value: " + chimeBitValue.ToString());

        }
        #endregion

        /// <summary>
        /// Runs when the identify toggle changes state; the revert code below detaches and
        /// reattaches it on Checked and Unchecked. The decision depends on the exact text of
        /// online_status, which Helper_UpdateRemoteStatus sets. Any other text does nothing.
        /// </summary>
        private void Toggle_identify_Clicked(object sender, System.Windows.RoutedEventArgs e)
        {
            // While offline the toggle is forced off. That assignment raises Unchecked and
            // re-enters this handler, which again finds OFFLINE and makes no further change, so no
            // command is sent.
            if (online_status.Text == "OFFLINE") // can't change state if offline
            {
                toggle_identify.IsChecked = false;
            }

            if (online_status.Text == "ONLINE")
            {
                if (toggle_identify.IsChecked == true)
                {
                    // The stored identify mode is set before the command is sent.
                    gZoneX_WallpanelY.properties.identifymode = true;

                    // An empty string from the console call counts as failure. The command is
                    // "identify", the device's slaveFolderName, then "on".
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console_NoErrorReporting("identify " + gZoneX_WallpanelY.configurations.slaveFolderName + " on") == string.Empty)
                    {
                        // disable event handlers
                        toggle_identify.Checked -= Toggle_identify_Clicked;
                        // Both events are detached before the revert so that setting IsChecked
                        // does not re-enter this handler and send a second command.
                        toggle_identify.Unchecked -= Toggle_identify_Clicked;

                        // failed. Revert the toggle
                        toggle_identify.IsChecked = false;

                        // enable event handlers.
                        toggle_identify.Checked += Toggle_identify_Clicked;
                        // Reattached immediately so later user clicks are handled again.
                        toggle_identify.Unchecked += Toggle_identify_Clicked;
                    }
                }
                else
                {
                    // Turning off mirrors the on path: the stored mode is cleared first, then
                    // "off" is sent.
                    gZoneX_WallpanelY.properties.identifymode = false;

                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console_NoErrorReporting("identify " + gZoneX_WallpanelY.configurations.slaveFolderName + " off") == string.Empty)
                    {
                        Console.WriteLine("Failed to turn off identify mode");

                        // disable event handlers
                        toggle_identify.Checked -= Toggle_identify_Clicked;
                        // Detached for the same reason as the on path: the revert to checked must
                        // not send another identify command.
                        toggle_identify.Unchecked -= Toggle_identify_Clicked;

                        // failed. Revert the toggle
                        toggle_identify.IsChecked = true;

                        // enable event handlers.
                        toggle_identify.Checked += Toggle_identify_Clicked;
                        toggle_identify.Unchecked += Toggle_identify_Clicked;
                    }
                }
            }

        }

        /// <summary>
        /// Updates the online indicator and identify toggle from the device's connection state.
        /// Going offline arms sendIdentifyCmdOffFlag, so the next online call first sends "identify
        /// ... off". Trace: false sets the flag, shows red OFFLINE, and disables and unchecks the
        /// toggle. A later true clears the flag and sends "off"; if the reply is not empty it shows
        /// green ONLINE and enables the toggle.
        /// </summary>
        public void Helper_UpdateRemoteStatus(bool onlineFlag)
        {
            if (!onlineFlag)
            {
                sendIdentifyCmdOffFlag = true;
            }

            if (sendIdentifyCmdOffFlag)
            {
                if (onlineFlag)
                {
                    // send the identify command now. 
                    sendIdentifyCmdOffFlag = false;

                    // When the main window is in offline mode, the short-circuit skips sending,
                    // the condition is false, and the status update below still runs.
                    if (!((MainWindow)Application.Current.MainWindow).OfflineModeFlag && ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console_NoErrorReporting("identify " + gZoneX_WallpanelY.configurations.slaveFolderName + " off") == string.Empty)
                    {
                        Console.WriteLine("Helper_UpdateRemoteStatus: Failed to turn off identify mode");
                        // The early return skips the status update, so the indicator keeps its
                        // previous text and the toggle its previous enabled state.
                        return;
                    }
                }
            }

            // The text is set before the toggle is unchecked below. The Unchecked event that
            // reaches Toggle_identify_Clicked then sees OFFLINE and sends no "off" command.
            online_status.Text = onlineFlag == true ? "ONLINE" : "OFFLINE";
            online_status.Foreground = onlineFlag == true ? Brushes.Green : Brushes.Red;
            // The identify toggle can be used only while the remote is shown online.
            toggle_identify.IsEnabled = onlineFlag == true ? true : false;

            // We want to keep the state of the toggle switch and don't force it to off when it goes offline
            // but will always keep it off when the remote gets disconnected. 
            if (!onlineFlag)
            {
                // Going offline always unchecks the toggle; coming online leaves it as it was, so
                // it stays off until identify is turned on again.
                toggle_identify.IsChecked = false;
            }
        }

        /// <summary>
        /// Syncs the identify toggle to the reported identify mode, then shows or hides the
        /// unsaved-changes warning. Changing IsChecked raises Checked or Unchecked, which reach
        /// Toggle_identify_Clicked whenever it is subscribed. While ONLINE, that can send an
        /// identify command from this call as well.
        /// </summary>
        public void Helper_UpdateStatuses(bool identifyModeStatus)
        {
            if (identifyModeStatus)
            {
                toggle_identify.IsChecked = true;
            }
            else
            {
                toggle_identify.IsChecked = false;
            }

            // Applied after the reported state, so an offline remote always ends with the toggle
            // off whatever identifyModeStatus was.
            if (online_status.Text == "OFFLINE") // can't change identify toggle state if masterOffline
            {
                toggle_identify.IsChecked = false;
            }

            // shows save warning message
            if (wallpanelHasChangedFlag)
            {
                // wallpanelHasChangedFlag is set by Handle_UpdateDeviceNameButton, among others,
                // so a rename shows the warning on the next status update.
                textBlock_SaveWarning.Visibility = Visibility.Visible;
            }
            else
            {
                textBlock_SaveWarning.Visibility = Visibility.Hidden;
            }
        }



        #region Event Listeners
        /// <summary>
        /// Reuses one name-change window. A new window is built when none exists or the previous
        /// one is no longer loaded, because a closed WPF window cannot be shown again.
        /// </summary>
        private void Button_controlX_device_name_Clicked(object sender, RoutedEventArgs e)
        {
            if (DeviceNameChangeWindow == null || !DeviceNameChangeWindow.IsLoaded)
            {
                DeviceNameChangeWindow = new NameChangeWindow();
                DeviceNameChangeWindow.ShowInTaskbar = true;
                DeviceNameChangeWindow.Owner = Application.Current.MainWindow;
                DeviceNameChangeWindow.TitleText = "Device name change";
                DeviceNameChangeWindow.NameText = gZoneX_WallpanelY.properties.name;
                // The dialog reports the new name through this callback.
                // Handle_UpdateDeviceNameButton then stores it and marks the wall panel as
                // changed.
                DeviceNameChangeWindow.performNameUpdate = Handle_UpdateDeviceNameButton;

                // Fills the form before ShowDialog, because ShowDialog blocks until the dialog
                // closes.
                DeviceNameChangeWindow.UpdateFormValues(Wallpanel_Index);
                DeviceNameChangeWindow.ShowDialog();
            }
            else
            {
                // Brings an already loaded window to the front instead of opening a second one.
                DeviceNameChangeWindow.Activate();
            }
        }

        /// <summary>
        /// Stores the new name on the wall panel found from WallpanelZoneX, shows it in the name
        /// box and sets wallpanelHasChangedFlag. The wallpanel_index argument is not used for the
        /// lookup.
        /// </summary>
        private void Handle_UpdateDeviceNameButton(string wallpanel_index, string name)
        {
            Helper_GetZoneXWallpanelY_BasedOnZoneXEnum(WallpanelZoneX).properties.name = name;
            textbox_controlX_device_name.Text = name;
            wallpanelHasChangedFlag = true;
        }

        /// <summary>
        /// Sizes the device-name text to its length. Names of 22 characters or fewer use 12pt with
        /// no padding. A 23-character name drops to 10pt with -3 vertical padding so the smaller
        /// text stays centred in the same height.
        /// </summary>
        private void RedrawButton_device_name()
        {
            // reset font back to normal
            textbox_controlX_device_name.FontSize = 12;
            // The reset comes first so that shortening a long name brings back the normal size;
            // otherwise the 10pt setting would stick.
            textbox_controlX_device_name.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_controlX_device_name.Text.Length > 22)
            {
                // Reminder: IF ADJUSTING THIS NUMBER, also need to adjust ONLINEOFFLINE TEXTBOX WHICH USES THE SAME LENGTH. 
                textbox_controlX_device_name.FontSize = 10;
                textbox_controlX_device_name.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        /// <summary>
        /// Clicking the text box opens or closes the drop-down of its paired ComboBox. Marking the
        /// event handled stops it from routing further. The nearest Grid ancestor must hold the
        /// ComboBox as Children[0]; otherwise the cast yields null and the next line throws.
        /// </summary>
        private void textBox_remote_4ButtonsWithVol_buttonX_Clicked(object sender, MouseEventArgs e)
        {
            e.Handled = true;
            ComboBox comboBox = (FindVisualParent<Grid>(sender as TextBox).Children[0] as ComboBox);
            // Toggling rather than opening lets a second click close a drop-down that is already
            // open.
            comboBox.IsDropDownOpen = !comboBox.IsDropDownOpen;
        }

        /// <summary>
        /// Same behaviour and layout rule as the 4ButtonsWithVol handler: the ComboBox must be the
        /// first child of the nearest Grid ancestor.
        /// </summary>
        private void textBox_remote_4Buttons_buttonX_WP4S_Clicked(object sender, MouseEventArgs e)
        {
            e.Handled = true;
            ComboBox comboBox = (FindVisualParent<Grid>(sender as TextBox).Children[0] as ComboBox);
            comboBox.IsDropDownOpen = !comboBox.IsDropDownOpen;
        }

        /// <summary>
        /// Same drop-down toggle, for the EU variant of the four-button layout.
        /// </summary>
        private void textBox_remote_4Buttons_buttonX_WP4S_EU_Clicked(object sender, MouseEventArgs e)
        {
            e.Handled = true;
            ComboBox comboBox = (FindVisualParent<Grid>(sender as TextBox).Children[0] as ComboBox);
            comboBox.IsDropDownOpen = !comboBox.IsDropDownOpen;
        }

        /// <summary>
        /// Same drop-down toggle; the Grid holding the text box must list the ComboBox first.
        /// </summary>
        private void textBox_remote_4Buttons_buttonX_WP4M_Clicked(object sender, MouseEventArgs e)
        {
            e.Handled = true;
            ComboBox comboBox = (FindVisualParent<Grid>(sender as TextBox).Children[0] as ComboBox);
            comboBox.IsDropDownOpen = !comboBox.IsDropDownOpen;
        }

        /// <summary>
        /// Same drop-down toggle, for the EU variant of this four-button layout.
        /// </summary>
        private void textBox_remote_4Buttons_buttonX_WP4M_EU_Clicked(object sender, MouseEventArgs e)
        {
            e.Handled = true;
            ComboBox comboBox = (FindVisualParent<Grid>(sender as TextBox).Children[0] as ComboBox);
            comboBox.IsDropDownOpen = !comboBox.IsDropDownOpen;
        }

        /// <summary>
        /// Same drop-down toggle, for the EU variant of the four-buttons-with-volume layout.
        /// </summary>
        private void textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked(object sender, MouseEventArgs e)
        {
            e.Handled = true;
            ComboBox comboBox = (FindVisualParent<Grid>(sender as TextBox).Children[0] as ComboBox);
            comboBox.IsDropDownOpen = !comboBox.IsDropDownOpen;
        }

        /// <summary>
        /// Same drop-down toggle, for the EU volume-rotary layout.
        /// </summary>
        private void textBox_remote_VolRotary_buttonX_WPVOL_EU_Clicked(object sender, MouseEventArgs e)
        {
            e.Handled = true;
            ComboBox comboBox = (FindVisualParent<Grid>(sender as TextBox).Children[0] as ComboBox);
            comboBox.IsDropDownOpen = !comboBox.IsDropDownOpen;
        }

        /// <summary>
        /// Same drop-down toggle, for the volume-rotary layout.
        /// </summary>
        private void TextBox_remote_VolRotary_buttonX_Clicked(object sender, MouseEventArgs e)
        {
            e.Handled = true;
            ComboBox comboBox = (FindVisualParent<Grid>(sender as TextBox).Children[0] as ComboBox);
            comboBox.IsDropDownOpen = !comboBox.IsDropDownOpen;
        }

        /// <summary>
        /// Same drop-down toggle, for the ten-button layout; each button's text box must share a
        /// Grid whose first child is its ComboBox.
        /// </summary>
        private void TextBox_remote_10Buttons_buttonX_Clicked(object sender, MouseEventArgs e)
        {
            e.Handled = true;
            ComboBox comboBox = (FindVisualParent<Grid>(sender as TextBox).Children[0] as ComboBox);
            comboBox.IsDropDownOpen = !comboBox.IsDropDownOpen;
        }

        #endregion

       
    }
}
