/*
 * Turns the button and rotary controls of one wall-panel editor into the LED status settings for a
 * single LED. Helper_GenerateLedXConfig takes a zero-based LED index and a panel type. It picks
 * the text box and combo box that belong to that LED on that panel's layout. It then copies the
 * status request and status processing text out of the MenuItemData held in the combo box's Tag. A
 * text box whose text contains "disabled" or "null" leaves the LED unused. On the four-button-only
 * panel types, an LED whose request asks for device contacts gets a fixed status script instead of
 * the copied one. The method only reads the controls, and it builds a new result on each call.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Security.Principal;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using PelteNia.Repository;
using Newtonsoft.Json;

namespace PelteNia.Usercontrols
{
    public partial class WPXXUserControl : UserControl
    {
        /// <summary>
        /// Returns a Config_Led whose LedNum is the one-based LED number and whose StatusUsed,
        /// StatusProcess and StatusRequest come from the controls for ledIndex on the given panel
        /// type. Three cases set only LedNum: an index with no case in a panel type's inner switch,
        /// the two WPBT types, and an unknown type. The other fields then keep whatever Config_LedX
        /// starts with. Each active branch requires the matching combo box's Tag to hold a
        /// MenuItemData. A Tag of another type makes the cast throw InvalidCastException, and a
        /// null Tag makes the Command access throw NullReferenceException.
        /// </summary>
        public RepoConfig.Config_Led Helper_GenerateLedXConfig(int ledIndex, RemoteControlEnumType wallpanelType)
        {
            // A fresh Config_Led and inner Config_LedX are created on each call, and every branch
            // below only assigns fields on this one object, so results from separate calls never
            // share state.
            RepoConfig.Config_Led temp = new RepoConfig.Config_Led();
            temp.Led = new RepoConfig.Config_LedX();
            // LedNum is one-based while ledIndex is zero-based: ledIndex 0 gives LedNum 1 and
            // ledIndex 5 gives LedNum 6. It is set before the type switch, so the returned object
            // carries it even for unknown types or unhandled indices.
            temp.Led.LedNum = ledIndex + 1;
            // Each panel type maps LED indices 0 to 5 onto its own named controls. The layouts
            // differ in how many buttons they have and in whether indices 4 and 5 belong to a
            // rotary control.
            switch (wallpanelType)
            {
                // WP10 maps indices 0 to 5 one-to-one onto buttons 1 to 6, each button having its
                // own text box and combo box.
                case RemoteControlEnumType.WP10:
                    switch (ledIndex)
                    {

                        case 0:
                            // The text is lower-cased before the substring checks. So "Disabled",
                            // "NULL", or any text that merely contains either word, such as "null
                            // action", counts as switched off and skips the block. StatusUsed and
                            // both status strings then stay as constructed. Only when neither word
                            // appears is the LED marked used and its strings taken from the combo
                            // box.
                            if (!(textBox_remote_10Buttons_button1.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button1.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                // The source is the combo box's Tag, not its displayed text: the
                                // Tag is cast to MenuItemData and the button-command status fields
                                // of its Command are copied. Both strings come from the same
                                // Command, so process and request always describe one menu entry.
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        // Cases 1 to 5 repeat the same test with the next button's controls. An
                        // index of 6 or more, or a negative one, matches no case and returns the
                        // LED with only LedNum set.
                        case 1:
                            if (!(textBox_remote_10Buttons_button2.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button2.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 2:
                            if (!(textBox_remote_10Buttons_button3.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button3.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 3:
                            if (!(textBox_remote_10Buttons_button4.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button4.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 4:
                            if (!(textBox_remote_10Buttons_button5.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button5.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 5:
                            if (!(textBox_remote_10Buttons_button6.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button6.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.btn_command_statusRequest;
                            }
                            break;


                    }
                    break;
                // WP4R has four buttons and one rotary control. Indices 0 to 3 follow the buttons,
                // and indices 4 and 5 both read the rotary.
                case RemoteControlEnumType.WP4R:
                    switch (ledIndex)
                    {

                        case 0:
                            // Same disabled-or-null test as the WP10 buttons, applied to this
                            // panel's first button.
                            if (!(textBox_remote_4ButtonsWithVol_button1.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button1.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 1:
                            if (!(textBox_remote_4ButtonsWithVol_button2.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button2.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 2:
                            if (!(textBox_remote_4ButtonsWithVol_button3.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button3.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 3:
                            if (!(textBox_remote_4ButtonsWithVol_button4.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button4.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 4:
                            // Index 4 reads the rotary's text box and copies the button-command
                            // status fields, the same fields the buttons use.
                            if (!(textBox_remote_4ButtonsWithVol_rotary.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_rotary.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 5:
                            if (!(textBox_remote_4ButtonsWithVol_rotary.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_rotary.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                // Index 5 reads the same rotary text box and combo box as index 4
                                // but copies the level-command status fields instead. One rotary
                                // therefore drives two LEDs: one from its button command and one
                                // from its level command. Disabling the rotary's text box turns
                                // both LEDs off together.
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.level_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.level_command_statusRequest;
                            }
                            break;

                    }
                    break;
                // WPVOL has only a rotary, so indices 0 to 3 have no control behind them. Indices
                // 4 and 5 split the rotary's button and level commands, as in WP4R.
                case RemoteControlEnumType.WPVOL:
                   
                    switch (ledIndex)
                    {

                        case 0:
                        case 1:
                        case 2:
                        case 3:
                            // Unlike the unmatched-index path, these four indices get StatusUsed
                            // false and empty strings written explicitly. Their result therefore
                            // does not depend on Config_LedX's starting values.
                            temp.Led.StatusUsed = false;
                            temp.Led.StatusProcess = "";
                            temp.Led.StatusRequest = "";
                            break;
                        case 4:
                            // As with WP4R index 4, this copies the button-command fields of the
                            // rotary's MenuItemData.
                            if (!(textBox_remote_VolRotary_rotary.Text.ToLower().Contains("disabled") || textBox_remote_VolRotary_rotary.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 5:
                            if (!(textBox_remote_VolRotary_rotary.Text.ToLower().Contains("disabled") || textBox_remote_VolRotary_rotary.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                // Level-command fields of the same rotary, as for WP4R index 5, so
                                // this panel's single control feeds two LEDs.
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.level_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.level_command_statusRequest;
                            }
                            break;

                    }
          
                    break;
                // WP4S has four buttons only. Indices 4 and 5 match no case and keep their
                // constructed values, which the contacts check below still reads.
                case RemoteControlEnumType.WP4S:
                    switch (ledIndex)
                    {

                        case 0:
                            // Example: ledIndex 2 with button 3's text box reading "Lobby" gives
                            // LedNum 3, StatusUsed true and the strings from combo box 3's
                            // Command. If that request contains "get device contacts", the copied
                            // StatusProcess is then replaced by the fixed script below.
                            if (!(textBox_remote_4Buttons_button1_WP4S.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button1_WP4S.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 1:
                            if (!(textBox_remote_4Buttons_button2_WP4S.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button2_WP4S.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 2:
                            if (!(textBox_remote_4Buttons_button3_WP4S.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button3_WP4S.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 3:
                            if (!(textBox_remote_4Buttons_button4_WP4S.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button4_WP4S.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                    }

                    // This check runs after the inner switch whichever case matched, so it sees
                    // either the request just copied from a combo box or the value the LED was
                    // constructed with. Contains is case-sensitive here, unlike the lower-cased
                    // text box tests, so only the exact lower-case phrase triggers it. When it
                    // matches, only StatusProcess changes; StatusUsed and StatusRequest stay as
                    // they are.
                    if (temp.Led.StatusRequest.Contains("get device contacts"))
                    {
                        // Read as written, the replacement script tests the reply for the letters
                        // P, C and A in that order and jumps to the label of the first match. A
                        // reply containing both P and A therefore yields red, and a reply with
                        // none of the three sets the status to off. The labels map P to red, C to
                        // green slow flash and A to green, and each ends with END.
                        temp.Led.StatusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"C\",1) <> 0 THEN FLASH:\nIF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:\nUPDATE_STATUS \"off\"\nEND\nGREEN: UPDATE_STATUS \"green\"\nEND\nRED: UPDATE_STATUS \"red\"\nEND\nFLASH: UPDATE_STATUS \"green_slow_flash\"\nEND";
                    }
                    break;
                // WP4M follows the same four-button pattern and contacts override as WP4S, reading
                // its own set of controls.
                case RemoteControlEnumType.WP4M:
                    switch (ledIndex)
                    {

                        case 0:
                            if (!(textBox_remote_4Buttons_button1_WP4M.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button1_WP4M.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 1:
                            if (!(textBox_remote_4Buttons_button2_WP4M.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button2_WP4M.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 2:
                            if (!(textBox_remote_4Buttons_button3_WP4M.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button3_WP4M.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 3:
                            if (!(textBox_remote_4Buttons_button4_WP4M.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button4_WP4M.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                    }

                    // Same override and same script text as WP4S. The script is written out
                    // separately in each four-button case, so a change to the contacts behaviour
                    // has to be made in each case.
                    if (temp.Led.StatusRequest.Contains("get device contacts"))
                    {
                        temp.Led.StatusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"C\",1) <> 0 THEN FLASH:\nIF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:\nUPDATE_STATUS \"off\"\nEND\nGREEN: UPDATE_STATUS \"green\"\nEND\nRED: UPDATE_STATUS \"red\"\nEND\nFLASH: UPDATE_STATUS \"green_slow_flash\"\nEND";
                    }
                    break;
                // WP4S_EU follows the WP4S layout, reading the controls suffixed for this type.
                case RemoteControlEnumType.WP4S_EU:
                    switch (ledIndex)
                    {

                        case 0:
                            if (!(textBox_remote_4Buttons_button1_WP4S_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button1_WP4S_EU.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 1:
                            if (!(textBox_remote_4Buttons_button2_WP4S_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button2_WP4S_EU.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 2:
                            if (!(textBox_remote_4Buttons_button3_WP4S_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button3_WP4S_EU.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 3:
                            if (!(textBox_remote_4Buttons_button4_WP4S_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button4_WP4S_EU.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                    }

                    // Contacts override for WP4S_EU with the same script, applied after whichever
                    // button case ran.
                    if (temp.Led.StatusRequest.Contains("get device contacts"))
                    {
                        temp.Led.StatusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"C\",1) <> 0 THEN FLASH:\nIF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:\nUPDATE_STATUS \"off\"\nEND\nGREEN: UPDATE_STATUS \"green\"\nEND\nRED: UPDATE_STATUS \"red\"\nEND\nFLASH: UPDATE_STATUS \"green_slow_flash\"\nEND";
                    }
                    break;
                // WP4M_EU follows the WP4M layout, reading the controls suffixed for this type.
                case RemoteControlEnumType.WP4M_EU:
                    switch (ledIndex)
                    {

                        case 0:
                            if (!(textBox_remote_4Buttons_button1_WP4M_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button1_WP4M_EU.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 1:
                            if (!(textBox_remote_4Buttons_button2_WP4M_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button2_WP4M_EU.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 2:
                            if (!(textBox_remote_4Buttons_button3_WP4M_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button3_WP4M_EU.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 3:
                            if (!(textBox_remote_4Buttons_button4_WP4M_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button4_WP4M_EU.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                    }

                    // Contacts override for WP4M_EU, identical in test and script to the other
                    // four-button types.
                    if (temp.Led.StatusRequest.Contains("get device contacts"))
                    {
                        temp.Led.StatusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"C\",1) <> 0 THEN FLASH:\nIF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:\nUPDATE_STATUS \"off\"\nEND\nGREEN: UPDATE_STATUS \"green\"\nEND\nRED: UPDATE_STATUS \"red\"\nEND\nFLASH: UPDATE_STATUS \"green_slow_flash\"\nEND";
                    }
                    break;
                // WP4R_EU mirrors WP4R: four buttons at indices 0 to 3 and its own rotary at 4 and
                // 5. Neither WP4R type gets the contacts override, so a button whose request asks
                // for device contacts keeps the process text copied from its combo box.
                case RemoteControlEnumType.WP4R_EU:
                    switch (ledIndex)
                    {

                        case 0:
                            if (!(textBox_remote_4ButtonsWithVol_button1_WP4R_EU.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button1_WP4R_EU.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 1:
                            if (!(textBox_remote_4ButtonsWithVol_button2_WP4R_EU.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button2_WP4R_EU.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 2:
                            if (!(textBox_remote_4ButtonsWithVol_button3_WP4R_EU.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button3_WP4R_EU.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 3:
                            if (!(textBox_remote_4ButtonsWithVol_button4_WP4R_EU.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button4_WP4R_EU.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 4:
                            // Index 4 takes the rotary's button-command fields, as on WP4R.
                            if (!(textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.btn_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;
                        case 5:
                            if (!(textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Text.ToLower().Contains("null")))
                            {
                                temp.Led.StatusUsed = true;
                                // Level-command fields of the rotary, so on this panel too one
                                // rotary feeds two LEDs, and one disabled text box clears both.
                                temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.level_command_statusProcess;
                                temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.level_command_statusRequest;
                            }
                            break;

                    }
                    break;
                // WPVOL_EU is laid out differently from WPVOL: indices 0 to 4 all read the
                // rotary's button-command fields instead of being forced unused. With an enabled
                // rotary, five LEDs carry the same button status and index 5 carries the level
                // status.
                case RemoteControlEnumType.WPVOL_EU:
                      
                    switch (ledIndex)
                        {

                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                                // Cases 0 to 4 fall through into this one block. If the rotary
                                // text box is disabled, every index for this type keeps its
                                // constructed values, with only LedNum differing between them.
                                if (!(textBox_remote_VolRotary_rotary_WPVOL_EU.Text.ToLower().Contains("disabled") || textBox_remote_VolRotary_rotary_WPVOL_EU.Text.ToLower().Contains("null")))
                                {
                                    temp.Led.StatusUsed = true;
                                    temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.btn_command_statusProcess;
                                    temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.btn_command_statusRequest;
                                }
                                break;
                            case 5:
                                if (!(textBox_remote_VolRotary_rotary_WPVOL_EU.Text.ToLower().Contains("disabled") || textBox_remote_VolRotary_rotary_WPVOL_EU.Text.ToLower().Contains("null")))
                                {
                                    temp.Led.StatusUsed = true;
                                    // Index 5 takes the level-command fields, matching the other
                                    // rotary layouts.
                                    temp.Led.StatusProcess = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.level_command_statusProcess;
                                    temp.Led.StatusRequest = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.level_command_statusRequest;
                                }
                                break;

                        }
                     
                    break;

                // No controls are read for WPBT, so every index yields an LED with only LedNum
                // set.
                case RemoteControlEnumType.WPBT:
                   
                    break;
                // WPBT_EU is handled the same way as WPBT: nothing beyond LedNum is assigned.
                case RemoteControlEnumType.WPBT_EU:
                   
                    break;
                default:

                    // An unlisted type only writes this message to the console; no exception is
                    // raised. The LED is still returned with LedNum set, so a caller cannot tell
                    // this case apart from a disabled LED by the returned object alone.
                    Console.WriteLine("Unknown remote control type. Please try again.");

                    break;
            }
            // temp is returned on every path, including the unknown-type path. A caller that
            // collects all LEDs of a panel can call this once per index 0 to 5 and get six
            // independent objects.
            return temp;



        }
    }
}
