/*
 * Refreshes the wallpanel editing form for whichever remote-control type is currently active.
 * UpdateFormValues first detaches the click, text, value and check handlers it manages, along with
 * the zone-selector callbacks, so that filling controls from stored data does not fire them. It
 * then allocates this control's serial number and fetches the gZoneX_WallpanelY record for
 * WallpanelZoneX. Next it shows the single grid that matches ActiveRemoteControlType and copies
 * the record's serial, boot, app and name into the header. Config readback, image selection and
 * clearing wallpanelHasChangedFlag follow, and only after those are the same handlers reattached,
 * so the detach list and the reattach list must stay in step.
 */
using Newtonsoft.Json;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Text.Json;
using PelteNia.Repository;

namespace PelteNia.Usercontrols
{
    public partial class WPXXUserControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Runs the whole refresh as one ordered pass: detach handlers, resolve data, switch the
        /// visible grid, fill fields, then reattach. Every field assignment between the two handler
        /// blocks happens while the matching handlers are off. Moving an assignment after the
        /// reattach block would make it fire its handler as though the user had edited the value.
        /// </summary>
        public void UpdateFormValues()
        {

            // Resets AccJSONVersion to 1 at the start of every refresh, before any control is
            // touched or any helper runs. Anything below that reads this field sees 1, not
            // whatever value an earlier call or handler left behind.
            AccJSONVersion = 1;

            // Remove All Handlers
            toggle_identify.Checked -= new System.Windows.RoutedEventHandler(Toggle_identify_Clicked);
            // Identify uses one handler for both Checked and Unchecked, so both subscriptions have
            // to be removed. Otherwise flipping the toggle during the refresh would still reach
            // Toggle_identify_Clicked through the remaining event.
            toggle_identify.Unchecked -= new System.Windows.RoutedEventHandler(Toggle_identify_Clicked);
            // These inputs respond to PreviewMouseDown, the tunnelling event that WPF raises
            // before the control does its own mouse handling. Detaching it stops a click from
            // reaching the handler while the form is half rebuilt.
            button_controlX_device_name.PreviewMouseDown -= new MouseButtonEventHandler(Button_controlX_device_name_Clicked);
            // The four buttons and the rotary on the 4ButtonsWithVol layout all share one handler.
            // A new field added to this layout needs its own -= here and a matching += in the
            // reattach block.
            textBox_remote_4ButtonsWithVol_button1.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4ButtonsWithVol_buttonX_Clicked);
            textBox_remote_4ButtonsWithVol_button2.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4ButtonsWithVol_buttonX_Clicked);
            textBox_remote_4ButtonsWithVol_button3.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4ButtonsWithVol_buttonX_Clicked);
            textBox_remote_4ButtonsWithVol_button4.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4ButtonsWithVol_buttonX_Clicked);
            textBox_remote_4ButtonsWithVol_rotary.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4ButtonsWithVol_buttonX_Clicked);
            // The VolRotary layout has a single rotary field with its own handler, separate from
            // the 4ButtonsWithVol handler.
            textBox_remote_VolRotary_rotary.PreviewMouseDown -= new MouseButtonEventHandler(TextBox_remote_VolRotary_buttonX_Clicked);
            // All ten fields of the 10Buttons layout subscribe to the same
            // TextBox_remote_10Buttons_buttonX_Clicked handler. That gives ten -= lines here,
            // mirrored by ten += lines further down.
            textBox_remote_10Buttons_button1.PreviewMouseDown -= new MouseButtonEventHandler(TextBox_remote_10Buttons_buttonX_Clicked);
            textBox_remote_10Buttons_button2.PreviewMouseDown -= new MouseButtonEventHandler(TextBox_remote_10Buttons_buttonX_Clicked);
            textBox_remote_10Buttons_button3.PreviewMouseDown -= new MouseButtonEventHandler(TextBox_remote_10Buttons_buttonX_Clicked);
            textBox_remote_10Buttons_button4.PreviewMouseDown -= new MouseButtonEventHandler(TextBox_remote_10Buttons_buttonX_Clicked);
            textBox_remote_10Buttons_button5.PreviewMouseDown -= new MouseButtonEventHandler(TextBox_remote_10Buttons_buttonX_Clicked);
            textBox_remote_10Buttons_button6.PreviewMouseDown -= new MouseButtonEventHandler(TextBox_remote_10Buttons_buttonX_Clicked);
            textBox_remote_10Buttons_button7.PreviewMouseDown -= new MouseButtonEventHandler(TextBox_remote_10Buttons_buttonX_Clicked);
            textBox_remote_10Buttons_button8.PreviewMouseDown -= new MouseButtonEventHandler(TextBox_remote_10Buttons_buttonX_Clicked);
            textBox_remote_10Buttons_button9.PreviewMouseDown -= new MouseButtonEventHandler(TextBox_remote_10Buttons_buttonX_Clicked);
            textBox_remote_10Buttons_button10.PreviewMouseDown -= new MouseButtonEventHandler(TextBox_remote_10Buttons_buttonX_Clicked);
            // The Bluetooth name and PIN boxes listen to TextChanged, which also fires when Text
            // is assigned in code. These must be off before the config readback further down
            // writes into them.
            textbox_bluetoothName.TextChanged -= new TextChangedEventHandler(TextBox_bluetoothName_TextChanged);
            textbox_bluetoothPIN.TextChanged -= new TextChangedEventHandler(TextBox_bluetoothPIN_ValueChanged);
            // The timeout spinner raises ValueChanged with a
            // RoutedPropertyChangedEventHandler<object>. The delegate type used for removal must
            // match the one used when subscribing, or -= does not find the subscription.
            upDown_TimeoutPeriod.ValueChanged -= new RoutedPropertyChangedEventHandler<object>(UpDown_timeoutPeriod_ValueChanged);
            // Unlike identify, each toggle from here on has separate Checked and Unchecked
            // handlers. Both have to be removed for every toggle.
            toggle_requirePIN.Checked -= new System.Windows.RoutedEventHandler(Toggle_requirePIN_Checked);
            toggle_requirePIN.Unchecked -= new System.Windows.RoutedEventHandler(Toggle_requirePIN_Unchecked);
            toggle_pairingMode.Checked -= new System.Windows.RoutedEventHandler(Toggle_pairingMode_Checked);
            toggle_pairingMode.Unchecked -= new System.Windows.RoutedEventHandler(Toggle_pairingMode_Unchecked);
            toggle_supportPhoneCalling.Checked -= new System.Windows.RoutedEventHandler(Toggle_supportPhoneCalling_Checked);
            toggle_supportPhoneCalling.Unchecked -= new System.Windows.RoutedEventHandler(Toggle_supportPhoneCalling_Unchecked);
            // Each mode radio button routes both Checked and Unchecked to the same handler. The
            // handler therefore also runs when the button is cleared by its group partner being
            // selected.
            radioButton_mode_alwaysforget.Checked -= new System.Windows.RoutedEventHandler(RadioButton_mode_alwaysforget_Checked);
            radioButton_mode_alwaysforget.Unchecked -= new System.Windows.RoutedEventHandler(RadioButton_mode_alwaysforget_Checked);
            radioButton_mode_rememberdevices.Checked -= new System.Windows.RoutedEventHandler(RadioButton_mode_rememberdevices_Checked);
            radioButton_mode_rememberdevices.Unchecked -= new System.Windows.RoutedEventHandler(RadioButton_mode_rememberdevices_Checked);
            // The WP4R_EU copy of the 4ButtonsWithVol layout has its own controls and its own
            // shared handler. It is detached separately from the non-EU set above.
            textBox_remote_4ButtonsWithVol_button1_WP4R_EU.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked);
            textBox_remote_4ButtonsWithVol_button2_WP4R_EU.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked);
            textBox_remote_4ButtonsWithVol_button3_WP4R_EU.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked);
            textBox_remote_4ButtonsWithVol_button4_WP4R_EU.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked);
            textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked);
            // The WPVOL_EU rotary has its own handler, distinct from the non-EU VolRotary one.
            textBox_remote_VolRotary_rotary_WPVOL_EU.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_VolRotary_buttonX_WPVOL_EU_Clicked);
            // WP4S, WP4S_EU, WP4M and WP4M_EU each have four button fields and one shared handler
            // per model, giving four groups of four lines.
            textBox_remote_4Buttons_button1_WP4S.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4S_Clicked);
            textBox_remote_4Buttons_button2_WP4S.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4S_Clicked);
            textBox_remote_4Buttons_button3_WP4S.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4S_Clicked);
            textBox_remote_4Buttons_button4_WP4S.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4S_Clicked);
            // The WP4S_EU fields are separate controls from the WP4S ones, bound to their own
            // handler.
            textBox_remote_4Buttons_button1_WP4S_EU.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4S_EU_Clicked);
            textBox_remote_4Buttons_button2_WP4S_EU.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4S_EU_Clicked);
            textBox_remote_4Buttons_button3_WP4S_EU.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4S_EU_Clicked);
            textBox_remote_4Buttons_button4_WP4S_EU.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4S_EU_Clicked);
            // WP4M button fields, all four sharing one handler.
            textBox_remote_4Buttons_button1_WP4M.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4M_Clicked);
            textBox_remote_4Buttons_button2_WP4M.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4M_Clicked);
            textBox_remote_4Buttons_button3_WP4M.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4M_Clicked);
            textBox_remote_4Buttons_button4_WP4M.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4M_Clicked);
            // WP4M_EU button fields, all four sharing one handler.
            textBox_remote_4Buttons_button1_WP4M_EU.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4M_EU_Clicked);
            textBox_remote_4Buttons_button2_WP4M_EU.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4M_EU_Clicked);
            textBox_remote_4Buttons_button3_WP4M_EU.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4M_EU_Clicked);
            textBox_remote_4Buttons_button4_WP4M_EU.PreviewMouseDown -= new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4M_EU_Clicked);
            // This group mirrors the Bluetooth block above for the WPBT_EU grid: name and PIN
            // text, timeout spinner, three toggles and the two mode radios.
            textbox_bluetoothName_WPBT_EU.TextChanged -= new TextChangedEventHandler(TextBox_bluetoothName_WPBT_EU_TextChanged);
            textbox_bluetoothPIN_WPBT_EU.TextChanged -= new TextChangedEventHandler(TextBox_bluetoothPIN_WPBT_EU_ValueChanged);
            upDown_TimeoutPeriod_WPBT_EU.ValueChanged -= new RoutedPropertyChangedEventHandler<object>(UpDown_timeoutPeriod_WPBT_EU_ValueChanged);
            toggle_requirePIN_WPBT_EU.Checked -= new System.Windows.RoutedEventHandler(Toggle_requirePIN_WPBT_EU_Checked);
            toggle_requirePIN_WPBT_EU.Unchecked -= new System.Windows.RoutedEventHandler(Toggle_requirePIN_WPBT_EU_Unchecked);
            toggle_pairingMode_WPBT_EU.Checked -= new System.Windows.RoutedEventHandler(Toggle_pairingMode_WPBT_EU_Checked);
            toggle_pairingMode_WPBT_EU.Unchecked -= new System.Windows.RoutedEventHandler(Toggle_pairingMode_WPBT_EU_Unchecked);
            toggle_supportPhoneCalling_WPBT_EU.Checked -= new System.Windows.RoutedEventHandler(Toggle_supportPhoneCalling_WPBT_EU_Checked);
            toggle_supportPhoneCalling_WPBT_EU.Unchecked -= new System.Windows.RoutedEventHandler(Toggle_supportPhoneCalling_WPBT_EU_Unchecked);
            // As with the non-EU radios, Checked and Unchecked on each WPBT_EU radio go to the
            // same handler.
            radioButton_mode_alwaysforget_WPBT_EU.Checked -= new System.Windows.RoutedEventHandler(RadioButton_mode_alwaysforget_WPBT_EU_Checked);
            radioButton_mode_alwaysforget_WPBT_EU.Unchecked -= new System.Windows.RoutedEventHandler(RadioButton_mode_alwaysforget_WPBT_EU_Checked);
            radioButton_mode_rememberdevices_WPBT_EU.Checked -= new System.Windows.RoutedEventHandler(RadioButton_mode_rememberdevices_WPBT_EU_Checked);
            radioButton_mode_rememberdevices_WPBT_EU.Unchecked -= new System.Windows.RoutedEventHandler(RadioButton_mode_rememberdevices_WPBT_EU_Checked);

            // Handlers for the zone selector, they are going to be readded later
            Helper_RemoveCallbackHandlerZoneSelectors();

            // Writes Wallpanel_Index to the console for tracing. This line has no effect on the
            // form.
            System.Console.WriteLine("UpdateFormValues Wallpanel Index Index, " + Wallpanel_Index);

            // Figure out serial number, button data and configs based on this update control
            Helper_Tab_AllocateRemotesSerialNumber();
            // Runs after Helper_Tab_AllocateRemotesSerialNumber. Every type branch below, apart
            // from the final else, reads properties.serial, boot and app from this object, and the
            // name field reads properties.name, so it must be assigned before the type dispatch.
            gZoneX_WallpanelY = Helper_GetZoneXWallpanelY_BasedOnZoneXEnum(WallpanelZoneX);


            // Show fields depending on wallpanel type
            if (ActiveRemoteControlType == RemoteControlEnumType.WP4R)
            {
                // Each branch sets all eleven grids, making exactly one Visible and the rest
                // Hidden. For WP4R, only Grid_control_4ButtonsWithVol is shown. Hidden still
                // reserves layout space in WPF, unlike Collapsed.
                Grid_control_10Buttons.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol.Visibility = System.Windows.Visibility.Visible;
                Grid_control_Bluetooth.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol_WP4R_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol_WPVOL_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth_WPBT_EU.Visibility = System.Windows.Visibility.Hidden;

                // Header text is copied straight from the record's properties with no formatting.
                // It is shown identically for every recognised type.
                TextBlock_controlX_Serial.Text = gZoneX_WallpanelY.properties.serial;
                TextBlock_controlX_Boot.Text = gZoneX_WallpanelY.properties.boot;
                TextBlock_controlX_App.Text = gZoneX_WallpanelY.properties.app;
                // The model label is a fixed literal per branch, not derived from the enum value
                // or the serial number.
                TextBlock_controlX_Model.Text = "WP4R";

                // Label_controlX_type gets the same literal as TextBlock_controlX_Model, so both
                // show "WP4R" here.
                Label_controlX_type.Content = "WP4R";

                // InitializeMenuItem is called at the end of every recognised branch except WPBT.
                // The fallback else does not call it either.
                InitializeMenuItem();
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WPVOL)
            {
                // For WPVOL, only Grid_control_RotaryVol is Visible. Its single rotary field is
                // the one using TextBox_remote_VolRotary_buttonX_Clicked.
                Grid_control_10Buttons.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol.Visibility = System.Windows.Visibility.Visible;
                Grid_control_4Buttons_WP4S.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol_WP4R_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol_WPVOL_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth_WPBT_EU.Visibility = System.Windows.Visibility.Hidden;

                // Same header copy as the other branches; only the model literal differs.
                TextBlock_controlX_Serial.Text = gZoneX_WallpanelY.properties.serial;
                TextBlock_controlX_Boot.Text = gZoneX_WallpanelY.properties.boot;
                TextBlock_controlX_App.Text = gZoneX_WallpanelY.properties.app;
                TextBlock_controlX_Model.Text = "WPVOL";

                Label_controlX_type.Content = "WPVOL";

                InitializeMenuItem();
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP10)
            {
                // For WP10, only Grid_control_10Buttons is Visible, exposing the ten button fields
                // detached above.
                Grid_control_10Buttons.Visibility = System.Windows.Visibility.Visible;
                Grid_control_4ButtonsWithVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol_WP4R_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol_WPVOL_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth_WPBT_EU.Visibility = System.Windows.Visibility.Hidden;

                TextBlock_controlX_Serial.Text = gZoneX_WallpanelY.properties.serial;
                TextBlock_controlX_Boot.Text = gZoneX_WallpanelY.properties.boot;
                TextBlock_controlX_App.Text = gZoneX_WallpanelY.properties.app;
                TextBlock_controlX_Model.Text = "WP10";

                Label_controlX_type.Content = "WP10";

                InitializeMenuItem();
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WPBT)
            {
                // For WPBT, only Grid_control_Bluetooth is Visible. It holds the name, PIN,
                // timeout, toggle and mode controls whose handlers were removed at the top.
                Grid_control_10Buttons.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth.Visibility = System.Windows.Visibility.Visible;
                Grid_control_RotaryVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol_WP4R_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol_WPVOL_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth_WPBT_EU.Visibility = System.Windows.Visibility.Hidden;

                TextBlock_controlX_Serial.Text = gZoneX_WallpanelY.properties.serial;
                TextBlock_controlX_Boot.Text = gZoneX_WallpanelY.properties.boot;
                TextBlock_controlX_App.Text = gZoneX_WallpanelY.properties.app;
                TextBlock_controlX_Model.Text = "WPBT";
                Label_controlX_type.Content = "WPBT";

                // Selects always-forget as the WPBT default while its radio handlers are detached,
                // so RadioButton_mode_alwaysforget_Checked does not run. This happens before the
                // config readback helper further down. The WPBT branch makes no InitializeMenuItem
                // call, unlike WPBT_EU below.
                radioButton_mode_alwaysforget.IsChecked = true;
            }

            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4S)
            {
                // For WP4S, only Grid_control_4Buttons_WP4S is Visible.
                Grid_control_10Buttons.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S.Visibility = System.Windows.Visibility.Visible;
                Grid_control_4Buttons_WP4S_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol_WP4R_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol_WPVOL_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth_WPBT_EU.Visibility = System.Windows.Visibility.Hidden;

                TextBlock_controlX_Serial.Text = gZoneX_WallpanelY.properties.serial;
                TextBlock_controlX_Boot.Text = gZoneX_WallpanelY.properties.boot;
                TextBlock_controlX_App.Text = gZoneX_WallpanelY.properties.app;
                TextBlock_controlX_Model.Text = "WP4S";

                Label_controlX_type.Content = "WP4S";

                InitializeMenuItem();

            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4S_EU)
            {
                // For WP4S_EU, only Grid_control_4Buttons_WP4S_EU is Visible.
                Grid_control_10Buttons.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S_EU.Visibility = System.Windows.Visibility.Visible;
                Grid_control_4Buttons_WP4M.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol_WP4R_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol_WPVOL_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth_WPBT_EU.Visibility = System.Windows.Visibility.Hidden;

                TextBlock_controlX_Serial.Text = gZoneX_WallpanelY.properties.serial;
                TextBlock_controlX_Boot.Text = gZoneX_WallpanelY.properties.boot;
                TextBlock_controlX_App.Text = gZoneX_WallpanelY.properties.app;
                // EU models show a hyphenated literal, "WP4S-EU", although the enum member is
                // WP4S_EU.
                TextBlock_controlX_Model.Text = "WP4S-EU";

                Label_controlX_type.Content = "WP4S-EU";

                InitializeMenuItem();

            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4M)
            {
                // For WP4M, only Grid_control_4Buttons_WP4M is Visible.
                Grid_control_10Buttons.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M.Visibility = System.Windows.Visibility.Visible;
                Grid_control_4Buttons_WP4M_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol_WP4R_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol_WPVOL_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth_WPBT_EU.Visibility = System.Windows.Visibility.Hidden;

                TextBlock_controlX_Serial.Text = gZoneX_WallpanelY.properties.serial;
                TextBlock_controlX_Boot.Text = gZoneX_WallpanelY.properties.boot;
                TextBlock_controlX_App.Text = gZoneX_WallpanelY.properties.app;
                TextBlock_controlX_Model.Text = "WP4M";

                Label_controlX_type.Content = "WP4M";

                InitializeMenuItem();

            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4M_EU)
            {
                // For WP4M_EU, only Grid_control_4Buttons_WP4M_EU is Visible.
                Grid_control_10Buttons.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M_EU.Visibility = System.Windows.Visibility.Visible;
                Grid_control_4ButtonsWithVol_WP4R_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol_WPVOL_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth_WPBT_EU.Visibility = System.Windows.Visibility.Hidden;

                TextBlock_controlX_Serial.Text = gZoneX_WallpanelY.properties.serial;
                TextBlock_controlX_Boot.Text = gZoneX_WallpanelY.properties.boot;
                TextBlock_controlX_App.Text = gZoneX_WallpanelY.properties.app;
                TextBlock_controlX_Model.Text = "WP4M-EU";

                Label_controlX_type.Content = "WP4M-EU";

                InitializeMenuItem();

            }

            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4R_EU)
            {
                // For WP4R_EU, only Grid_control_4ButtonsWithVol_WP4R_EU is Visible. That grid
                // holds the EU button and rotary fields with their own handler.
                Grid_control_10Buttons.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol_WP4R_EU.Visibility = System.Windows.Visibility.Visible;
                Grid_control_RotaryVol_WPVOL_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth_WPBT_EU.Visibility = System.Windows.Visibility.Hidden;

                TextBlock_controlX_Serial.Text = gZoneX_WallpanelY.properties.serial;
                TextBlock_controlX_Boot.Text = gZoneX_WallpanelY.properties.boot;
                TextBlock_controlX_App.Text = gZoneX_WallpanelY.properties.app;
                TextBlock_controlX_Model.Text = "WP4R-EU";

                Label_controlX_type.Content = "WP4R-EU";

                InitializeMenuItem();
            }

            else if (ActiveRemoteControlType == RemoteControlEnumType.WPVOL_EU)
            {
                // For WPVOL_EU, only Grid_control_RotaryVol_WPVOL_EU is Visible.
                Grid_control_10Buttons.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol_WP4R_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol_WPVOL_EU.Visibility = System.Windows.Visibility.Visible;
                Grid_control_Bluetooth_WPBT_EU.Visibility = System.Windows.Visibility.Hidden;

                TextBlock_controlX_Serial.Text = gZoneX_WallpanelY.properties.serial;
                TextBlock_controlX_Boot.Text = gZoneX_WallpanelY.properties.boot;
                TextBlock_controlX_App.Text = gZoneX_WallpanelY.properties.app;
                TextBlock_controlX_Model.Text = "WPVOL-EU";
                Label_controlX_type.Content = "WPVOL-EU";

                InitializeMenuItem();
            }

            else if (ActiveRemoteControlType == RemoteControlEnumType.WPBT_EU)
            {
                // For WPBT_EU, only Grid_control_Bluetooth_WPBT_EU is Visible.
                Grid_control_10Buttons.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol_WP4R_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol_WPVOL_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth_WPBT_EU.Visibility = System.Windows.Visibility.Visible;

                TextBlock_controlX_Serial.Text = gZoneX_WallpanelY.properties.serial;
                TextBlock_controlX_Boot.Text = gZoneX_WallpanelY.properties.boot;
                TextBlock_controlX_App.Text = gZoneX_WallpanelY.properties.app;
                TextBlock_controlX_Model.Text = "WPBT-EU";
                Label_controlX_type.Content = "WPBT-EU";

                // Defaults the WPBT_EU mode to always-forget while its radio handlers are off, as
                // the WPBT branch does for its own radio. Unlike WPBT, this branch then calls
                // InitializeMenuItem.
                radioButton_mode_alwaysforget_WPBT_EU.IsChecked = true;

                InitializeMenuItem();
            }
            else
            {
                // Any other ActiveRemoteControlType hides all eleven grids. The serial, boot, app
                // and model texts and the type label are not rewritten, so they keep whatever the
                // previous call set. No mode radio is preset and InitializeMenuItem is not called.
                Grid_control_10Buttons.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4S_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4Buttons_WP4M_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_4ButtonsWithVol_WP4R_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_RotaryVol_WPVOL_EU.Visibility = System.Windows.Visibility.Hidden;
                Grid_control_Bluetooth_WPBT_EU.Visibility = System.Windows.Visibility.Hidden;
            }

            // Write textvalue
            textbox_controlX_device_name.Text = gZoneX_WallpanelY.properties.name;

            // Treat name differently to other tanks because we need to check for duplicates
            RedrawButton_device_name();

            // Hide zone selectors
            Helper_HideAllZoneSelector();

            // Go get config data and update UI accordingly.  This is treated separately because setting values always triggers an item changed event
            Helper_ReadbackRemotesConfigAndUpdateUI();

            // Show the correct image depending on serial number
            Helper_ShowCorrectWallpanelImageBasedOnSerialNumber();

            // Clear some flags
            wallpanelHasChangedFlag = false;


            // Add all Handlers
            toggle_identify.Checked += new System.Windows.RoutedEventHandler(Toggle_identify_Clicked);
            // By the time this runs, the device name, duplicate-name button, zone-selector hiding,
            // config readback and image selection have all happened with the handlers off, and
            // wallpanelHasChangedFlag is false. A delegate built with new and the same target and
            // method compares equal to one already subscribed. Removing one that is not subscribed
            // does nothing. So the -= at the top followed by this += leaves one subscription per
            // event across repeated calls, instead of stacking duplicates.
            toggle_identify.Unchecked += new System.Windows.RoutedEventHandler(Toggle_identify_Clicked);
            // The device-name button gets PreviewMouseDown back only after
            // RedrawButton_device_name has run above.
            button_controlX_device_name.PreviewMouseDown += new MouseButtonEventHandler(Button_controlX_device_name_Clicked);
            // Reattaches the shared 4ButtonsWithVol handler to its four buttons and rotary, in the
            // same order they were removed.
            textBox_remote_4ButtonsWithVol_button1.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4ButtonsWithVol_buttonX_Clicked);
            textBox_remote_4ButtonsWithVol_button2.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4ButtonsWithVol_buttonX_Clicked);
            textBox_remote_4ButtonsWithVol_button3.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4ButtonsWithVol_buttonX_Clicked);
            textBox_remote_4ButtonsWithVol_button4.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4ButtonsWithVol_buttonX_Clicked);
            textBox_remote_4ButtonsWithVol_rotary.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4ButtonsWithVol_buttonX_Clicked);
            textBox_remote_VolRotary_rotary.PreviewMouseDown += new MouseButtonEventHandler(TextBox_remote_VolRotary_buttonX_Clicked);
            // Reattaches the shared handler to all ten 10Buttons fields. A field missing from this
            // list would stay silent after the first refresh.
            textBox_remote_10Buttons_button1.PreviewMouseDown += new MouseButtonEventHandler(TextBox_remote_10Buttons_buttonX_Clicked);
            textBox_remote_10Buttons_button2.PreviewMouseDown += new MouseButtonEventHandler(TextBox_remote_10Buttons_buttonX_Clicked);
            textBox_remote_10Buttons_button3.PreviewMouseDown += new MouseButtonEventHandler(TextBox_remote_10Buttons_buttonX_Clicked);
            textBox_remote_10Buttons_button4.PreviewMouseDown += new MouseButtonEventHandler(TextBox_remote_10Buttons_buttonX_Clicked);
            textBox_remote_10Buttons_button5.PreviewMouseDown += new MouseButtonEventHandler(TextBox_remote_10Buttons_buttonX_Clicked);
            textBox_remote_10Buttons_button6.PreviewMouseDown += new MouseButtonEventHandler(TextBox_remote_10Buttons_buttonX_Clicked);
            textBox_remote_10Buttons_button7.PreviewMouseDown += new MouseButtonEventHandler(TextBox_remote_10Buttons_buttonX_Clicked);
            textBox_remote_10Buttons_button8.PreviewMouseDown += new MouseButtonEventHandler(TextBox_remote_10Buttons_buttonX_Clicked);
            textBox_remote_10Buttons_button9.PreviewMouseDown += new MouseButtonEventHandler(TextBox_remote_10Buttons_buttonX_Clicked);
            textBox_remote_10Buttons_button10.PreviewMouseDown += new MouseButtonEventHandler(TextBox_remote_10Buttons_buttonX_Clicked);
            // The Bluetooth text and timeout handlers come back only after the readback helper has
            // written stored values into these controls. A later user edit fires them, but the
            // refresh itself does not.
            textbox_bluetoothName.TextChanged += new TextChangedEventHandler(TextBox_bluetoothName_TextChanged);
            textbox_bluetoothPIN.TextChanged += new TextChangedEventHandler(TextBox_bluetoothPIN_ValueChanged);
            upDown_TimeoutPeriod.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_timeoutPeriod_ValueChanged);
            // Each toggle gets both its Checked and Unchecked handlers back, matching the pairs
            // removed at the top.
            toggle_requirePIN.Checked += new System.Windows.RoutedEventHandler(Toggle_requirePIN_Checked);
            toggle_requirePIN.Unchecked += new System.Windows.RoutedEventHandler(Toggle_requirePIN_Unchecked);
            toggle_pairingMode.Checked += new System.Windows.RoutedEventHandler(Toggle_pairingMode_Checked);
            toggle_pairingMode.Unchecked += new System.Windows.RoutedEventHandler(Toggle_pairingMode_Unchecked);
            toggle_supportPhoneCalling.Checked += new System.Windows.RoutedEventHandler(Toggle_supportPhoneCalling_Checked);
            toggle_supportPhoneCalling.Unchecked += new System.Windows.RoutedEventHandler(Toggle_supportPhoneCalling_Unchecked);
            // The mode radios are reattached after the WPBT default selection and the readback.
            // The IsChecked set earlier in this call never reached these handlers.
            radioButton_mode_alwaysforget.Checked += new System.Windows.RoutedEventHandler(RadioButton_mode_alwaysforget_Checked);
            radioButton_mode_alwaysforget.Unchecked += new System.Windows.RoutedEventHandler(RadioButton_mode_alwaysforget_Checked);
            radioButton_mode_rememberdevices.Checked += new System.Windows.RoutedEventHandler(RadioButton_mode_rememberdevices_Checked);
            radioButton_mode_rememberdevices.Unchecked += new System.Windows.RoutedEventHandler(RadioButton_mode_rememberdevices_Checked);
            // The EU and WP4S or WP4M button groups are reattached in the same grouping and order
            // as their removal above. This makes it easy to check the two lists against each
            // other.
            textBox_remote_4ButtonsWithVol_button1_WP4R_EU.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked);
            textBox_remote_4ButtonsWithVol_button2_WP4R_EU.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked);
            textBox_remote_4ButtonsWithVol_button3_WP4R_EU.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked);
            textBox_remote_4ButtonsWithVol_button4_WP4R_EU.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked);
            textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked);
            textBox_remote_VolRotary_rotary_WPVOL_EU.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_VolRotary_buttonX_WPVOL_EU_Clicked);
            textBox_remote_4Buttons_button1_WP4S.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4S_Clicked);
            textBox_remote_4Buttons_button2_WP4S.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4S_Clicked);
            textBox_remote_4Buttons_button3_WP4S.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4S_Clicked);
            textBox_remote_4Buttons_button4_WP4S.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4S_Clicked);
            textBox_remote_4Buttons_button1_WP4S_EU.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4S_EU_Clicked);
            textBox_remote_4Buttons_button2_WP4S_EU.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4S_EU_Clicked);
            textBox_remote_4Buttons_button3_WP4S_EU.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4S_EU_Clicked);
            textBox_remote_4Buttons_button4_WP4S_EU.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4S_EU_Clicked);
            textBox_remote_4Buttons_button1_WP4M.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4M_Clicked);
            textBox_remote_4Buttons_button2_WP4M.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4M_Clicked);
            textBox_remote_4Buttons_button3_WP4M.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4M_Clicked);
            textBox_remote_4Buttons_button4_WP4M.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4M_Clicked);
            textBox_remote_4Buttons_button1_WP4M_EU.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4M_EU_Clicked);
            textBox_remote_4Buttons_button2_WP4M_EU.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4M_EU_Clicked);
            textBox_remote_4Buttons_button3_WP4M_EU.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4M_EU_Clicked);
            textBox_remote_4Buttons_button4_WP4M_EU.PreviewMouseDown += new MouseButtonEventHandler(textBox_remote_4Buttons_buttonX_WP4M_EU_Clicked);
            // The WPBT_EU block is reattached last among the controls, mirroring its removal and
            // the non-EU Bluetooth block.
            textbox_bluetoothName_WPBT_EU.TextChanged += new TextChangedEventHandler(TextBox_bluetoothName_WPBT_EU_TextChanged);
            textbox_bluetoothPIN_WPBT_EU.TextChanged += new TextChangedEventHandler(TextBox_bluetoothPIN_WPBT_EU_ValueChanged);
            upDown_TimeoutPeriod_WPBT_EU.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_timeoutPeriod_WPBT_EU_ValueChanged);
            toggle_requirePIN_WPBT_EU.Checked += new System.Windows.RoutedEventHandler(Toggle_requirePIN_WPBT_EU_Checked);
            toggle_requirePIN_WPBT_EU.Unchecked += new System.Windows.RoutedEventHandler(Toggle_requirePIN_WPBT_EU_Unchecked);
            toggle_pairingMode_WPBT_EU.Checked += new System.Windows.RoutedEventHandler(Toggle_pairingMode_WPBT_EU_Checked);
            toggle_pairingMode_WPBT_EU.Unchecked += new System.Windows.RoutedEventHandler(Toggle_pairingMode_WPBT_EU_Unchecked);
            toggle_supportPhoneCalling_WPBT_EU.Checked += new System.Windows.RoutedEventHandler(Toggle_supportPhoneCalling_WPBT_EU_Checked);
            toggle_supportPhoneCalling_WPBT_EU.Unchecked += new System.Windows.RoutedEventHandler(Toggle_supportPhoneCalling_WPBT_EU_Unchecked);
            // Both Checked and Unchecked on each WPBT_EU radio again go to one shared handler, as
            // they did before the refresh.
            radioButton_mode_alwaysforget_WPBT_EU.Checked += new System.Windows.RoutedEventHandler(RadioButton_mode_alwaysforget_WPBT_EU_Checked);
            radioButton_mode_alwaysforget_WPBT_EU.Unchecked += new System.Windows.RoutedEventHandler(RadioButton_mode_alwaysforget_WPBT_EU_Checked);
            radioButton_mode_rememberdevices_WPBT_EU.Checked += new System.Windows.RoutedEventHandler(RadioButton_mode_rememberdevices_WPBT_EU_Checked);
            radioButton_mode_rememberdevices_WPBT_EU.Unchecked += new System.Windows.RoutedEventHandler(RadioButton_mode_rememberdevices_WPBT_EU_Checked);


            // The zone-selector callbacks are restored last, after Helper_HideAllZoneSelector and
            // the readback have changed the selectors while detached. This pairs with
            // Helper_RemoveCallbackHandlerZoneSelectors at the top of the method.
            Helper_AddCallbackHandlerZoneSelectors();
        }
    }
}
