/*
 * Makes the zone selector for one remote button visible: given a remote type and a zero-based
 * button index, it shows that button's grid and the grid's four enable buttons.
 * Helper_ShowZoneSelector picks a branch by RemoteControlEnumType, then a case by index. It sets
 * Visibility.Visible on five named elements of the WPXXUserControl partial class, the same buttons
 * whose Click handlers Helper_RemoveCallbackHandlerZoneSelectors detaches. The method only turns
 * elements on and never hides the selectors of other buttons. The one exception is that four
 * remote types call Helper_HideAllZoneSelector when the index is unknown.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using PelteNia.Repository;

namespace PelteNia.Usercontrols
{
    /// <summary>
    /// Interaction logic for WpXxUserControl.xaml
    /// </summary>
    public partial class WPXXUserControl : UserControl
    {
            /// <summary>
            /// WP4R, WP4R_EU, WP4S, WP4S_EU, WP4M and WP4M_EU accept indexes 0 to 3, and WP10
            /// accepts 0 to 9. Element numbers are the index plus one, so WP4S with index 2 shows
            /// grid_remote_4Buttons_button3_WP4S and button3_enable1 to enable4. An out-of-range
            /// index is written to standard output. For WP4S, WP4S_EU, WP4M and WP4M_EU it is
            /// preceded by a call to Helper_HideAllZoneSelector. A mode matching none of the seven
            /// branches falls through every else if and does nothing, not even logging. The method
            /// sets dependency properties, so it has to run on the control's UI thread.
            /// </summary>
            private void Helper_ShowZoneSelector(RemoteControlEnumType mode, int buttonIndex)
            {
                // WP4R works on the 4ButtonsWithVol elements that carry no suffix, kept apart from
                // the _WP4R_EU set handled in the last branch.
                if (mode == RemoteControlEnumType.WP4R)
                {
                    // Each case touches one grid and its four buttons and leaves the other three
                    // groups as they were, so earlier selectors stay visible.
                    switch (buttonIndex)
                    {
                        // Index 0 maps to the button1 group.
                        case 0:
                            // The grid and each of its four buttons are set one by one. Showing a
                            // container does not change a child's own Visibility, so a button left
                            // Collapsed elsewhere would otherwise stay hidden.
                            this.grid_remote_4ButtonsWithVol_button1.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button1_enable1.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button1_enable2.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button1_enable3.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button1_enable4.Visibility = Visibility.Visible;
                            break;
                        // Index 1 maps to the button2 group, following the same index-plus-one
                        // rule.
                        case 1:
                            this.grid_remote_4ButtonsWithVol_button2.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button2_enable1.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button2_enable2.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button2_enable3.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button2_enable4.Visibility = Visibility.Visible;
                            break;
                        case 2:
                            this.grid_remote_4ButtonsWithVol_button3.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button3_enable1.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button3_enable2.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button3_enable3.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button3_enable4.Visibility = Visibility.Visible;
                            break;
                        // Index 3 is the highest index WP4R accepts and shows the button4 group.
                        case 3:
                            this.grid_remote_4ButtonsWithVol_button4.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button4_enable1.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button4_enable2.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button4_enable3.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button4_enable4.Visibility = Visibility.Visible;
                            break;

                        // Any other index, such as 4 or -1, changes nothing and is only logged,
                        // with the index appended to the message.
                        default:
                            Console.WriteLine("Helper_ShowZoneSelector 4buttonswithvol -> buttonIndex Switch param not found. Param was " + buttonIndex);
                            break;
                    }

                }
                else if (mode == RemoteControlEnumType.WP10)
                {
                    // WP10 is the only type with ten groups, so its switch runs to case 9.
                    switch (buttonIndex)
                    {
                        // As in every branch, case 0 maps to the button1 elements, here of the
                        // 10Buttons layout.
                        case 0:
                            this.grid_remote_10Buttons_button1.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button1_enable1.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button1_enable2.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button1_enable3.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button1_enable4.Visibility = Visibility.Visible;
                            break;
                        case 1:
                            this.grid_remote_10Buttons_button2.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button2_enable1.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button2_enable2.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button2_enable3.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button2_enable4.Visibility = Visibility.Visible;
                            break;
                        case 2:
                            this.grid_remote_10Buttons_button3.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button3_enable1.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button3_enable2.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button3_enable3.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button3_enable4.Visibility = Visibility.Visible;
                            break;
                        case 3:
                            this.grid_remote_10Buttons_button4.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button4_enable1.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button4_enable2.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button4_enable3.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button4_enable4.Visibility = Visibility.Visible;
                            break;
                        // For example, buttonIndex 4 lands here and shows
                        // grid_remote_10Buttons_button5 with its enable1 to enable4 buttons.
                        case 4:
                            this.grid_remote_10Buttons_button5.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button5_enable1.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button5_enable2.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button5_enable3.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button5_enable4.Visibility = Visibility.Visible;
                            break;
                        case 5:
                            this.grid_remote_10Buttons_button6.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button6_enable1.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button6_enable2.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button6_enable3.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button6_enable4.Visibility = Visibility.Visible;
                            break;
                        case 6:
                            this.grid_remote_10Buttons_button7.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button7_enable1.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button7_enable2.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button7_enable3.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button7_enable4.Visibility = Visibility.Visible;
                            break;
                        case 7:
                            this.grid_remote_10Buttons_button8.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button8_enable1.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button8_enable2.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button8_enable3.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button8_enable4.Visibility = Visibility.Visible;
                            break;
                        case 8:
                            this.grid_remote_10Buttons_button9.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button9_enable1.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button9_enable2.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button9_enable3.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button9_enable4.Visibility = Visibility.Visible;
                            break;
                        // Index 9 is the highest accepted and shows the button10 group, the last
                        // of the 10Buttons layout.
                        case 9:
                            this.grid_remote_10Buttons_button10.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button10_enable1.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button10_enable2.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button10_enable3.Visibility = Visibility.Visible;
                            this.button_remote_10Buttons_button10_enable4.Visibility = Visibility.Visible;
                            break;

                        // An index of 10 or above, or a negative one, is only logged, as in the
                        // WP4R branch; no selector is hidden.
                        default:
                            Console.WriteLine("Helper_ShowZoneSelector 10buttons -> buttonIndex Switch param not found. Param was " + buttonIndex);

                            break;
                    }
                }
                else if (mode == RemoteControlEnumType.WP4S)
                {

                    // WP4S switches over the 4Buttons elements with the _WP4S suffix, indexes 0 to
                    // 3.
                    switch (buttonIndex)
                    {
                        case 0:
                            // These are 4Buttons elements, not 4ButtonsWithVol ones, so they are a
                            // different set of fields from those the WP4R branch shows.
                            this.grid_remote_4Buttons_button1_WP4S.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button1_enable1_WP4S.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button1_enable2_WP4S.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button1_enable3_WP4S.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button1_enable4_WP4S.Visibility = Visibility.Visible;
                            break;
                        case 1:
                            this.grid_remote_4Buttons_button2_WP4S.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button2_enable1_WP4S.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button2_enable2_WP4S.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button2_enable3_WP4S.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button2_enable4_WP4S.Visibility = Visibility.Visible;
                            break;
                        case 2:
                            this.grid_remote_4Buttons_button3_WP4S.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button3_enable1_WP4S.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button3_enable2_WP4S.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button3_enable3_WP4S.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button3_enable4_WP4S.Visibility = Visibility.Visible;
                            break;
                        case 3:
                            this.grid_remote_4Buttons_button4_WP4S.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button4_enable1_WP4S.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button4_enable2_WP4S.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button4_enable3_WP4S.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button4_enable4_WP4S.Visibility = Visibility.Visible;
                            break;
                        // Unlike WP4R and WP10, an unknown index here first calls
                        // Helper_HideAllZoneSelector and then logs. For index 4 the method
                        // therefore ends after those two calls without showing anything.
                        default:
                            Helper_HideAllZoneSelector();
                            Console.WriteLine("Helper_HideZoneSelector WP4S -> buttonIndex Switch param not found. Param was " + buttonIndex);
                            break;
                    }
                }
                else if (mode == RemoteControlEnumType.WP4S_EU)
                {
                    // WP4S_EU mirrors WP4S case for case but sets only the _WP4S_EU elements; this
                    // branch never touches the _WP4S ones.
                    switch (buttonIndex)
                    {
                        case 0:
                            // Index 0 shows grid_remote_4Buttons_button1_WP4S_EU and its four
                            // enable buttons.
                            this.grid_remote_4Buttons_button1_WP4S_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button1_enable1_WP4S_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button1_enable2_WP4S_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button1_enable3_WP4S_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button1_enable4_WP4S_EU.Visibility = Visibility.Visible;
                            break;
                        case 1:
                            this.grid_remote_4Buttons_button2_WP4S_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button2_enable1_WP4S_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button2_enable2_WP4S_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button2_enable3_WP4S_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button2_enable4_WP4S_EU.Visibility = Visibility.Visible;
                            break;
                        case 2:
                            this.grid_remote_4Buttons_button3_WP4S_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button3_enable1_WP4S_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button3_enable2_WP4S_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button3_enable3_WP4S_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button3_enable4_WP4S_EU.Visibility = Visibility.Visible;
                            break;
                        case 3:
                            this.grid_remote_4Buttons_button4_WP4S_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button4_enable1_WP4S_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button4_enable2_WP4S_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button4_enable3_WP4S_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button4_enable4_WP4S_EU.Visibility = Visibility.Visible;
                            break;
                        // This is the same fallback as in WP4S: the hide call first, then the log
                        // line.
                        default:
                            Helper_HideAllZoneSelector();
                            Console.WriteLine("Helper_HideZoneSelector WP4S_EU -> buttonIndex Switch param not found. Param was " + buttonIndex);
                            break;
                    }
                }
                else if (mode == RemoteControlEnumType.WP4M)
                {
                    // WP4M uses the _WP4M suffixed 4Buttons elements, indexes 0 to 3; for example,
                    // index 1 shows the button2 group.
                    switch (buttonIndex)
                    {
                        case 0:
                            // The grid is set first, then enable1 to enable4. Each assignment
                            // stands alone, so their order has no effect on the result.
                            this.grid_remote_4Buttons_button1_WP4M.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button1_enable1_WP4M.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button1_enable2_WP4M.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button1_enable3_WP4M.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button1_enable4_WP4M.Visibility = Visibility.Visible;
                            break;
                        case 1:
                            this.grid_remote_4Buttons_button2_WP4M.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button2_enable1_WP4M.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button2_enable2_WP4M.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button2_enable3_WP4M.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button2_enable4_WP4M.Visibility = Visibility.Visible;
                            break;
                        case 2:
                            this.grid_remote_4Buttons_button3_WP4M.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button3_enable1_WP4M.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button3_enable2_WP4M.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button3_enable3_WP4M.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button3_enable4_WP4M.Visibility = Visibility.Visible;
                            break;
                        case 3:
                            this.grid_remote_4Buttons_button4_WP4M.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button4_enable1_WP4M.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button4_enable2_WP4M.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button4_enable3_WP4M.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button4_enable4_WP4M.Visibility = Visibility.Visible;
                            break;
                        // The default here matches the WP4S and WP4S_EU branches: hide, then log.
                        default:
                            Helper_HideAllZoneSelector();
                            Console.WriteLine("Helper_HideZoneSelector WP4M -> buttonIndex Switch param not found. Param was " + buttonIndex);
                            break;
                    }
                }
                else if (mode == RemoteControlEnumType.WP4M_EU)
                {
                    // WP4M_EU works only on the _WP4M_EU elements, again with four cases for
                    // indexes 0 to 3.
                    switch (buttonIndex)
                    {
                        case 0:
                            // Index 0 maps to the button1 group with the _WP4M_EU suffix.
                            this.grid_remote_4Buttons_button1_WP4M_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button1_enable1_WP4M_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button1_enable2_WP4M_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button1_enable3_WP4M_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button1_enable4_WP4M_EU.Visibility = Visibility.Visible;
                            break;
                        case 1:
                            this.grid_remote_4Buttons_button2_WP4M_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button2_enable1_WP4M_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button2_enable2_WP4M_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button2_enable3_WP4M_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button2_enable4_WP4M_EU.Visibility = Visibility.Visible;
                            break;
                        case 2:
                            this.grid_remote_4Buttons_button3_WP4M_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button3_enable1_WP4M_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button3_enable2_WP4M_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button3_enable3_WP4M_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button3_enable4_WP4M_EU.Visibility = Visibility.Visible;
                            break;
                        case 3:
                            this.grid_remote_4Buttons_button4_WP4M_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button4_enable1_WP4M_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button4_enable2_WP4M_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button4_enable3_WP4M_EU.Visibility = Visibility.Visible;
                            this.button_remote_4Buttons_button4_enable4_WP4M_EU.Visibility = Visibility.Visible;
                            break;
                        // The four 4Buttons types share this fallback, which calls
                        // Helper_HideAllZoneSelector before writing the index.
                        default:
                            Helper_HideAllZoneSelector();
                            Console.WriteLine("Helper_HideZoneSelector WP4M_EU -> buttonIndex Switch param not found. Param was " + buttonIndex);
                            break;
                    }
                }
                else if (mode == RemoteControlEnumType.WP4R_EU)
                {
                    // WP4R_EU uses 4ButtonsWithVol elements with the _WP4R_EU suffix, a set apart
                    // from the unsuffixed elements the WP4R branch shows.
                    switch (buttonIndex)
                    {
                        case 0:
                            // Index 0 shows grid_remote_4ButtonsWithVol_button1_WP4R_EU and its
                            // enable1 to enable4 buttons.
                            this.grid_remote_4ButtonsWithVol_button1_WP4R_EU.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button1_enable1_WP4R_EU.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button1_enable2_WP4R_EU.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button1_enable3_WP4R_EU.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button1_enable4_WP4R_EU.Visibility = Visibility.Visible;
                            break;
                        case 1:
                            this.grid_remote_4ButtonsWithVol_button2_WP4R_EU.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button2_enable1_WP4R_EU.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button2_enable2_WP4R_EU.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button2_enable3_WP4R_EU.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button2_enable4_WP4R_EU.Visibility = Visibility.Visible;
                            break;
                        case 2:
                            this.grid_remote_4ButtonsWithVol_button3_WP4R_EU.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button3_enable1_WP4R_EU.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button3_enable2_WP4R_EU.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button3_enable3_WP4R_EU.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button3_enable4_WP4R_EU.Visibility = Visibility.Visible;
                            break;
                        // Index 3 shows the button4 group, the last one of this layout.
                        case 3:
                            this.grid_remote_4ButtonsWithVol_button4_WP4R_EU.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button4_enable1_WP4R_EU.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button4_enable2_WP4R_EU.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button4_enable3_WP4R_EU.Visibility = Visibility.Visible;
                            this.button_remote_4ButtonsWithVol_button4_enable4_WP4R_EU.Visibility = Visibility.Visible;
                            break;
                        // Like WP4R and WP10, and unlike the four 4Buttons types, this default
                        // only logs and calls no hide method. The method then returns, since this
                        // is the last branch.
                        default:
                            Console.WriteLine("Helper_HideZoneSelector WP4R_EU -> buttonIndex Switch param not found. Param was " + buttonIndex);
                            break;
                    }

                }
            }
    }
}
