/*
 * Resets the zone selector of one remote button on this control: the first of its four zone-enable
 * buttons gets the active style and the other three get the inactive style. The caller passes a
 * remote model and a zero-based button index, and the code picks a fixed set of four named
 * controls from a chain of mode checks and a switch on the index. Seven models are handled. WP10
 * accepts indexes 0 to 9, and the six four-button models accept 0 to 3. Both styles are looked up
 * by key in this control's own Resources dictionary on every call, so those keys must be defined
 * there. No fields are read or written, and the only output besides the style changes is a console
 * line for an unknown index.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PelteNia.Repository;

namespace PelteNia.Usercontrols
{
    /// <summary>
    /// Interaction logic for WPXXUserControl.xaml
    /// </summary>
    public partial class WPXXUserControl : UserControl
    {
        /// <summary>
        /// Handles one button per call and changes only that button's four zone-enable controls, so
        /// every other button's selector on the same remote keeps its styles. After the call, zone
        /// 1 is the active one, whatever zones were active before. Running it twice with the same
        /// arguments gives the same result. A mode outside the seven checked below matches no
        /// branch, so the method returns without changing anything or writing a log line. An index
        /// outside a model's range is logged and changes nothing.
        /// </summary>
        private void Helper_ResetZoneSelector(RemoteControlEnumType mode, int buttonIndex)
        {
            // The mode checks run in order and at most one branch runs, because each compares
            // `mode` to a different enum member. WP4R uses the unsuffixed `4ButtonsWithVol`
            // controls, while WP4R_EU at the end of the chain has its own `_WP4R_EU` set.
            if (mode == RemoteControlEnumType.WP4R)
            {
                // The index is zero-based while the control names count from 1, so index n selects
                // the controls named button(n+1).
                switch (buttonIndex)
                {
                    // For example, index 0 updates `button1_enable1` through `button1_enable4` and
                    // no other control.
                    case 0: //button1
                        // The cast reads the value stored under that key in this UserControl's own
                        // `Resources` dictionary. The lookup does not search parent elements or
                        // application resources, unlike FindResource, so the key must be defined
                        // on this control.
                        button_remote_4ButtonsWithVol_button1_enable1.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        // Zones 2 to 4 are set to inactive explicitly rather than left as they
                        // were. This is what makes the call a reset: any earlier zone choice on
                        // this button is cleared, leaving zone 1 as the only active one.
                        button_remote_4ButtonsWithVol_button1_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button1_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button1_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 1: //button2
                        button_remote_4ButtonsWithVol_button2_enable1.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4ButtonsWithVol_button2_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button2_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button2_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 2: //button3
                        button_remote_4ButtonsWithVol_button3_enable1.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4ButtonsWithVol_button3_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button3_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button3_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    // Index 3 is the last valid index for this four-button model. Index 4 or
                    // higher, or any negative index, falls to the default case below.
                    case 3: //button4
                        button_remote_4ButtonsWithVol_button4_enable1.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4ButtonsWithVol_button4_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button4_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button4_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    // An out-of-range index is reported and ignored rather than thrown, so the
                    // caller continues and no style on the control changes.
                    default:
                        // The message names the layout and the bad index. For example, index 5 in
                        // this branch prints "...4buttonswithvol -> buttonIndex Switch param not
                        // found. Param was 5".
                        Console.WriteLine("Helper_HideZoneSelector 4buttonswithvol -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }
            else if (mode == RemoteControlEnumType.WP10)
            {
                // WP10 is the only model with ten cases, covering indexes 0 to 9 on the
                // `10Buttons` controls. Each button still has exactly four zone-enable controls,
                // the same as on the four-button models.
                switch (buttonIndex)
                {
                    case 0: //button1
                        button_remote_10Buttons_button1_enable1.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_10Buttons_button1_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button1_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button1_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 1: //button2
                        button_remote_10Buttons_button2_enable1.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_10Buttons_button2_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button2_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button2_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 2: //button3
                        button_remote_10Buttons_button3_enable1.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_10Buttons_button3_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button3_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button3_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 3: //button4
                        button_remote_10Buttons_button4_enable1.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_10Buttons_button4_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button4_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button4_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    // Index 4 maps to `button5`. From here on, the cases would be out of range for
                    // any four-button model, but they are valid for WP10.
                    case 4: //button5
                        button_remote_10Buttons_button5_enable1.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_10Buttons_button5_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button5_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button5_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 5: //button6
                        button_remote_10Buttons_button6_enable1.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_10Buttons_button6_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button6_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button6_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 6: //button7
                        button_remote_10Buttons_button7_enable1.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_10Buttons_button7_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button7_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button7_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 7: //button8
                        button_remote_10Buttons_button8_enable1.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_10Buttons_button8_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button8_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button8_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 8: //button9
                        button_remote_10Buttons_button9_enable1.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_10Buttons_button9_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button9_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button9_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    // Index 9 is the highest valid index for WP10 and updates `button10_enable1`
                    // through `button10_enable4`.
                    case 9: //button10
                        button_remote_10Buttons_button10_enable1.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_10Buttons_button10_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button10_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button10_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    // For WP10, an index of 10 or more, or below 0, lands here. For example,
                    // passing 10 logs "...10buttons -> buttonIndex Switch param not found. Param
                    // was 10" and leaves all forty zone-enable controls unchanged.
                    default:
                        Console.WriteLine("Helper_HideZoneSelector 10buttons -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }
            else if (mode == RemoteControlEnumType.WP4S)
            {
                // WP4S uses the `4Buttons` layout without a volume part, and its control names end
                // in `_WP4S`. Each model therefore has its own copy of the controls, and styling
                // one model's copy does not affect the others.
                switch (buttonIndex)
                {
                    // Like every case in this method, the active style goes on enable1 and the
                    // inactive style on enable2 to enable4.
                    case 0: //button1
                        button_remote_4Buttons_button1_enable1_WP4S.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4Buttons_button1_enable2_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button1_enable3_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button1_enable4_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 1: //button2
                        button_remote_4Buttons_button2_enable1_WP4S.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4Buttons_button2_enable2_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button2_enable3_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button2_enable4_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 2: //button3
                        button_remote_4Buttons_button3_enable1_WP4S.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4Buttons_button3_enable2_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button3_enable3_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button3_enable4_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 3: //button4
                        button_remote_4Buttons_button4_enable1_WP4S.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4Buttons_button4_enable2_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button4_enable3_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button4_enable4_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    default:
                        // The label in the message is the model name, which tells apart the four
                        // branches that share the `4Buttons` layout.
                        Console.WriteLine("Helper_HideZoneSelector WP4S -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }
            else if (mode == RemoteControlEnumType.WP4S_EU)
            {
                // WP4S_EU has its own `_WP4S_EU` controls, separate from the WP4S set above.
                // Resetting one of these two models leaves the other model's selectors as they
                // were.
                switch (buttonIndex)
                {
                    case 0: //button1
                        button_remote_4Buttons_button1_enable1_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4Buttons_button1_enable2_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button1_enable3_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button1_enable4_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 1: //button2
                        button_remote_4Buttons_button2_enable1_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4Buttons_button2_enable2_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button2_enable3_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button2_enable4_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 2: //button3
                        button_remote_4Buttons_button3_enable1_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4Buttons_button3_enable2_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button3_enable3_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button3_enable4_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    // Index 3 updates `button4` of the WP4S_EU set. It is the last accepted index
                    // before the default case.
                    case 3: //button4
                        button_remote_4Buttons_button4_enable1_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4Buttons_button4_enable2_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button4_enable3_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button4_enable4_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    default:
                        Console.WriteLine("Helper_HideZoneSelector WP4S_EU -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }
            else if (mode == RemoteControlEnumType.WP4M)
            {
                // WP4M follows the same pattern with `_WP4M` controls and accepts indexes 0 to 3.
                switch (buttonIndex)
                {
                    case 0: //button1
                        button_remote_4Buttons_button1_enable1_WP4M.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4Buttons_button1_enable2_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button1_enable3_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button1_enable4_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 1: //button2
                        button_remote_4Buttons_button2_enable1_WP4M.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4Buttons_button2_enable2_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button2_enable3_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button2_enable4_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 2: //button3
                        button_remote_4Buttons_button3_enable1_WP4M.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4Buttons_button3_enable2_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button3_enable3_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button3_enable4_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 3: //button4
                        button_remote_4Buttons_button4_enable1_WP4M.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4Buttons_button4_enable2_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button4_enable3_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button4_enable4_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    default:
                        Console.WriteLine("Helper_HideZoneSelector WP4M -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }
            else if (mode == RemoteControlEnumType.WP4M_EU)
            {
                // WP4M_EU uses `_WP4M_EU` controls that are separate from those of WP4M. A change
                // to the layout of one of these models has to be made in its own branch.
                switch (buttonIndex)
                {
                    case 0: //button1
                        button_remote_4Buttons_button1_enable1_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4Buttons_button1_enable2_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button1_enable3_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button1_enable4_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 1: //button2
                        button_remote_4Buttons_button2_enable1_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4Buttons_button2_enable2_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button2_enable3_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button2_enable4_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 2: //button3
                        button_remote_4Buttons_button3_enable1_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4Buttons_button3_enable2_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button3_enable3_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button3_enable4_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 3: //button4
                        button_remote_4Buttons_button4_enable1_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4Buttons_button4_enable2_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button4_enable3_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button4_enable4_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    default:
                        Console.WriteLine("Helper_HideZoneSelector WP4M_EU -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }
            else if (mode == RemoteControlEnumType.WP4R_EU)
            {
                // WP4R_EU shares the `4ButtonsWithVol` layout with WP4R, but writes to the
                // `_WP4R_EU` control set. The branch order makes no difference here, because each
                // mode value can match only one check.
                switch (buttonIndex)
                {
                    case 0: //button1
                        button_remote_4ButtonsWithVol_button1_enable1_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4ButtonsWithVol_button1_enable2_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button1_enable3_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button1_enable4_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 1: //button2
                        button_remote_4ButtonsWithVol_button2_enable1_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4ButtonsWithVol_button2_enable2_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button2_enable3_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button2_enable4_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    case 2: //button3
                        button_remote_4ButtonsWithVol_button3_enable1_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4ButtonsWithVol_button3_enable2_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button3_enable3_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button3_enable4_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    // Index 3 is the last valid index for WP4R_EU and updates `button4` of its
                    // set.
                    case 3: //button4
                        button_remote_4ButtonsWithVol_button4_enable1_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                        button_remote_4ButtonsWithVol_button4_enable2_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button4_enable3_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button4_enable4_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                        break;
                    default:
                        // This is the final default case. If the mode matched none of the seven
                        // checks, control never reaches any of these switches, and the method ends
                        // without a log line.
                        Console.WriteLine("Helper_HideZoneSelector WP4R_EU -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }

            }
        }
    }
}
