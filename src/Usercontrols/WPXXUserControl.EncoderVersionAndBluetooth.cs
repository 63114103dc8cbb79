/*
 * Builds the encoder and version records used by the configuration file writers, converts an index
 * into a letter, and handles the events of the two sets of Bluetooth controls. The encoder builder
 * reads the rotary text box and combo box that belong to the requested panel type, while the
 * version builder only copies its arguments. Each Bluetooth control handler sets
 * wallpanelHasChangedFlag, and the name and PIN handlers also rewrite their text box to drop
 * disallowed characters. The handlers in the WPBT EU region mirror the general ones but act on the
 * _WPBT_EU controls and call a separate UI updater.
 */
using Xceed.Wpf.Toolkit;
using System;
using System.Collections.Generic;

using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;
using PelteNia.Repository;
using PelteNia.Helpers;
using System.Text.Json;
using static PelteNia.Repository.RepoConfig;
using System.Diagnostics.Eventing.Reader;

namespace PelteNia.Usercontrols
{
    /// <summary>
    /// Interaction logic for WPXXUserControl.xaml
    /// </summary>
    public partial class WPXXUserControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Starts from a new Config_Encoder holding a new Config_EncoderX and fills it in only for
        /// the four rotary panel types. Every other listed type, and any unknown type, gets the
        /// encoder exactly as constructed.
        /// </summary>
        public Repository.RepoConfig.Config_Encoder Helper_GenerateEncoderXConfig(int encoderIndex, Repository.RemoteControlEnumType wallpanelType)
        {
            var setConfig = new Repository.RepoConfig.Config_Encoder();

            setConfig.Encoder = new Repository.RepoConfig.Config_EncoderX();

            switch (wallpanelType)
            {
                case RemoteControlEnumType.WP4R:
                    // The encoder counts as used when the rotary text box, compared in lower case,
                    // contains neither disabled nor null; for example, Disabled or NULL both leave
                    // it unset. The left and right commands then come from the MenuItemData stored
                    // in the matching combo box's Tag, and the cast throws if the Tag holds
                    // anything else.
                    if (!this.textBox_remote_4ButtonsWithVol_rotary.Text.ToLower().Contains("disabled") && !this.textBox_remote_4ButtonsWithVol_rotary.Text.ToLower().Contains("null"))
                    {
                        setConfig.Encoder.Used = true;
                        setConfig.Encoder.CommandLeft = ((MenuItemData)this.comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.encoder_command_left;
                        setConfig.Encoder.CommandRight = ((MenuItemData)this.comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.encoder_command_right;
                    }
                    break;
                case RemoteControlEnumType.WPVOL:
                    if (!this.textBox_remote_VolRotary_rotary.Text.ToLower().Contains("disabled") && !this.textBox_remote_VolRotary_rotary.Text.ToLower().Contains("null"))
                    {
                        setConfig.Encoder.Used = true;
                        setConfig.Encoder.CommandLeft = ((MenuItemData)this.comboBox_remote_VolRotary_rotary.Tag).Command.encoder_command_left;
                        setConfig.Encoder.CommandRight = ((MenuItemData)this.comboBox_remote_VolRotary_rotary.Tag).Command.encoder_command_right;
                    }
                    break;
                case RemoteControlEnumType.WP4R_EU:
                    if (!this.textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Text.ToLower().Contains("disabled") && !this.textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Text.ToLower().Contains("null"))
                    {
                        setConfig.Encoder.Used = true;
                        setConfig.Encoder.CommandLeft = ((MenuItemData)this.comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.encoder_command_left;
                        setConfig.Encoder.CommandRight = ((MenuItemData)this.comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.encoder_command_right;
                    }
                    break;
                case RemoteControlEnumType.WPVOL_EU:
                    if (!this.textBox_remote_VolRotary_rotary_WPVOL_EU.Text.ToLower().Contains("disabled") && !this.textBox_remote_VolRotary_rotary_WPVOL_EU.Text.ToLower().Contains("null"))
                    {
                        setConfig.Encoder.Used = true;
                        setConfig.Encoder.CommandLeft = ((MenuItemData)this.comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.encoder_command_left;
                        setConfig.Encoder.CommandRight = ((MenuItemData)this.comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.encoder_command_right;
                    }

                    break;
                // Panels without a rotary encoder leave the switch with no changes.
                case RemoteControlEnumType.WP10:
                    break;
                case RemoteControlEnumType.WPBT:
                    break;
                case RemoteControlEnumType.WP4S:
                    break;
                case RemoteControlEnumType.WP4S_EU:
                    break;
                case RemoteControlEnumType.WP4M:
                    break;
                case RemoteControlEnumType.WP4M_EU:
                    break;
                case RemoteControlEnumType.WPBT_EU:
                    break;
                default:
                    // An unrecognized type is only logged to the console; the unfilled config is
                    // still returned.
                    Console.WriteLine("Unknown remote control type. Please try again.");
                    break;
            }


            return setConfig;
        }

        /// <summary>
        /// Static and reads no control state. It copies each argument into a new Config_Version and
        /// stores wallpanelIndex as the enum member's name rather than its number.
        /// </summary>
        public static Repository.RepoConfig.Config_Version Helper_GenerateVersionConfig(WallpanelZoneXEnum wallpanelIndex,
                                                int accJSONVersion,
                                                int configVersion,
                                                string UIVersion,
                                                string deviceName,
                                                string serialNumber,
                                                string appVersion,
                    string bootloader,
                    string modelName)
        {
            return new Repository.RepoConfig.Config_Version()
            {
                AccJSONVersion = accJSONVersion,
                ConfigVersionNumber = configVersion,
                UIVersion = UIVersion,
                DeviceName = deviceName,
                SerialNumber = serialNumber,
                AppVersion = appVersion,
                Bootloader = bootloader,
                ModelName = modelName,
                WallpanelIndex = wallpanelIndex.ToString()
                
            };
        }

        /// <summary>
        /// Maps 0 to 6 onto A to G; for example, 3 gives D. Any other index, including negatives
        /// and 7 or above, keeps the initial A, so a result of A does not prove the index was 0.
        /// </summary>
        public static string Helper_GetAlphabetFormat(int index)
        {
            string alphabetFormat = "A";

            switch (index)
            {
                case 0:
                    alphabetFormat = "A";
                    break;
                case 1:
                    alphabetFormat = "B";
                    break;
                case 2:
                    alphabetFormat = "C";
                    break;
                case 3:
                    alphabetFormat = "D";
                    break;
                case 4:
                    alphabetFormat = "E";
                    break;
                case 5:
                    alphabetFormat = "F";
                    break;
                case 6:
                    alphabetFormat = "G";
                    break;
            }
            return alphabetFormat;
        }

        #region General
        /// <summary>
        /// Clears the change flag when the text block is pressed; every other handler here sets it.
        /// </summary>
        private void TextBlock_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            this.wallpanelHasChangedFlag = false;
        }
        /// <summary>
        /// Sets the change flag, then removes every Unicode category C character (control, format,
        /// private-use and similar) plus commas and double quotes from the name. The caret index is
        /// saved first and restored afterwards, because assigning Text moves the caret.
        /// </summary>
        private void TextBox_bluetoothName_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.wallpanelHasChangedFlag = true;
            TextBox txtBox = sender as TextBox;
            int carretIndex = txtBox.SelectionStart;

            txtBox.Text = Regex.Replace(txtBox.Text, @"\p{C}+", "");
            txtBox.Text = txtBox.Text.Replace(",", string.Empty);
            txtBox.Text = txtBox.Text.Replace("\"", string.Empty);

            txtBox.SelectionStart = carretIndex;
        }

        /// <summary>
        /// Keeps only characters that parse as a single digit, so 12a3 becomes 123. It then writes
        /// the result back and sets the change flag.
        /// </summary>
        private void TextBox_bluetoothPIN_ValueChanged(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.TextBox textBox = sender as System.Windows.Controls.TextBox;
            string strInput = textBox.Text.ToString();

            for (int i = 0; i < strInput.Length; i++)
            {
                int val = 0;
                if (int.TryParse(strInput[i].ToString(), out val) == false)
                {
                    // After the character at i is removed, i is stepped back so the loop's
                    // increment revisits the same position, which now holds the next character.
                    // Without this, a second non-digit right after the first would be skipped.
                    strInput = strInput.Remove(i, 1);
                    i--;
                }
            }

            textBox.Text = strInput.ToString();

            this.wallpanelHasChangedFlag = true;
        }

        /// <summary>
        /// The PIN and pairing-mode toggles call Helper_WPBT_UpdateUIElement after setting the
        /// flag, in both their checked and unchecked handlers. The phone, timeout and radio
        /// handlers only set the flag.
        /// </summary>
        private void Toggle_requirePIN_Checked(object sender, RoutedEventArgs e)
        {
            this.wallpanelHasChangedFlag = true;
            Helper_WPBT_UpdateUIElement();
        }

        private void Toggle_requirePIN_Unchecked(object sender, RoutedEventArgs e)
        {
            this.wallpanelHasChangedFlag = true;
            Helper_WPBT_UpdateUIElement();
        }

        private void Toggle_pairingMode_Checked(object sender, RoutedEventArgs e)
        {
            this.wallpanelHasChangedFlag = true;
            Helper_WPBT_UpdateUIElement();
        }

        private void Toggle_pairingMode_Unchecked(object sender, RoutedEventArgs e)
        {
            this.wallpanelHasChangedFlag = true;
            Helper_WPBT_UpdateUIElement();
        }

        private void Toggle_supportPhoneCalling_Checked(object sender, RoutedEventArgs e)
        {
            this.wallpanelHasChangedFlag = true;
        }

        private void Toggle_supportPhoneCalling_Unchecked(object sender, RoutedEventArgs e)
        {
            this.wallpanelHasChangedFlag = true;
        }

        private void UpDown_timeoutPeriod_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            this.wallpanelHasChangedFlag = true;
        }

        private void RadioButton_mode_alwaysforget_Checked(object sender, RoutedEventArgs e)
        {
            this.wallpanelHasChangedFlag = true;
        }

        private void RadioButton_mode_rememberdevices_Checked(object sender, RoutedEventArgs e)
        {
            this.wallpanelHasChangedFlag = true;
        }


        #endregion
        #region WPBT EU

        /// <summary>
        /// Performs the same cleanup as the general name handler. Its text box supplies the BT_NAME
        /// value that bt.cfg writes inside double quotes, so removing quotes keeps that quoted
        /// value intact.
        /// </summary>
        private void TextBox_bluetoothName_WPBT_EU_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.wallpanelHasChangedFlag = true;
            TextBox txtBox = sender as TextBox;
            int carretIndex = txtBox.SelectionStart;

            txtBox.Text = Regex.Replace(txtBox.Text, @"\p{C}+", "");
            txtBox.Text = txtBox.Text.Replace(",", string.Empty);
            txtBox.Text = txtBox.Text.Replace("\"", string.Empty);

            txtBox.SelectionStart = carretIndex;
        }

        /// <summary>
        /// Applies the same digit-only filter as the general PIN handler, to the PIN that bt.cfg
        /// writes after PIN=.
        /// </summary>
        private void TextBox_bluetoothPIN_WPBT_EU_ValueChanged(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.TextBox textBox = sender as System.Windows.Controls.TextBox;
            string strInput = textBox.Text.ToString();

            for (int i = 0; i < strInput.Length; i++)
            {
                int val = 0;
                if (int.TryParse(strInput[i].ToString(), out val) == false)
                {
                    strInput = strInput.Remove(i, 1);
                    i--;
                }
            }

            textBox.Text = strInput.ToString();

            this.wallpanelHasChangedFlag = true;
        }

        /// <summary>
        /// These toggles refresh through Helper_WPBT_EU_UpdateUIElement instead of the general
        /// updater, in both checked and unchecked handlers.
        /// </summary>
        private void Toggle_requirePIN_WPBT_EU_Checked(object sender, RoutedEventArgs e)
        {
            this.wallpanelHasChangedFlag = true;
            Helper_WPBT_EU_UpdateUIElement();
        }

        private void Toggle_requirePIN_WPBT_EU_Unchecked(object sender, RoutedEventArgs e)
        {
            this.wallpanelHasChangedFlag = true;
            Helper_WPBT_EU_UpdateUIElement();
        }

        private void Toggle_pairingMode_WPBT_EU_Checked(object sender, RoutedEventArgs e)
        {
            this.wallpanelHasChangedFlag = true;
            Helper_WPBT_EU_UpdateUIElement();
        }

        private void Toggle_pairingMode_WPBT_EU_Unchecked(object sender, RoutedEventArgs e)
        {
            this.wallpanelHasChangedFlag = true;
            Helper_WPBT_EU_UpdateUIElement();
        }

        private void Toggle_supportPhoneCalling_WPBT_EU_Checked(object sender, RoutedEventArgs e)
        {
            this.wallpanelHasChangedFlag = true;
        }

        private void Toggle_supportPhoneCalling_WPBT_EU_Unchecked(object sender, RoutedEventArgs e)
        {
            this.wallpanelHasChangedFlag = true;
        }

        private void UpDown_timeoutPeriod_WPBT_EU_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            this.wallpanelHasChangedFlag = true;
        }

        /// <summary>
        /// Checking either radio button only sets the flag; which one is checked is read later,
        /// when bt.cfg chooses f or 7.
        /// </summary>
        private void RadioButton_mode_alwaysforget_WPBT_EU_Checked(object sender, RoutedEventArgs e)
        {
            this.wallpanelHasChangedFlag = true;
        }
        private void RadioButton_mode_rememberdevices_WPBT_EU_Checked(object sender, RoutedEventArgs e)
        {
            this.wallpanelHasChangedFlag = true;
        }
        #endregion
    }
}
