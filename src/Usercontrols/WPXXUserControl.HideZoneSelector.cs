/*
 * Hides one zone selector on the remote-control view, given which remote layout is active and a
 * zero-based button index. It picks a branch by comparing the mode with seven
 * RemoteControlEnumType values, then a switch on the index selects one grid and the four enable
 * buttons tied to it, and all five are set to Visibility.Hidden. Each valid (mode, index) pair
 * maps to exactly five fields of this partial control, and no state is kept between calls. Nothing
 * here makes an element visible again. For an index outside the layout's range, the WP10, WP4S,
 * WP4S_EU, WP4M and WP4M_EU branches call Helper_HideAllZoneSelector and then log, while the WP4R
 * and WP4R_EU branches only log.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using PelteNia.Repository;
using static System.Net.Mime.MediaTypeNames;
using System.Linq.Expressions;
using System.Windows.Media.TextFormatting;

namespace PelteNia.Usercontrols
{
    /// <summary>
    /// Interaktionslogik für WPXXUserControl.xaml
    /// </summary>
    public partial class WPXXUserControl : UserControl
    {


        /// <summary>
        /// Works only by side effects on named elements and returns nothing. It must run on the
        /// thread that owns the control, because WPF element properties can only be set from that
        /// thread. buttonIndex is zero-based while the element names count from one, so index 0
        /// touches the "button1" set and index 3 the "button4" set. The method only ever assigns
        /// Visibility.Hidden, so calling it twice with the same arguments leaves the same result as
        /// calling it once.
        /// </summary>
        private void Helper_HideZoneSelector(RemoteControlEnumType mode, int buttonIndex)
        {          
            // The mode checks are separate if statements rather than an else-if chain, so each one
            // compares mode on its own. A mode value equal to none of the seven tested here falls
            // through every check, and then nothing is hidden and nothing is logged. The WP4R
            // layout uses the "4ButtonsWithVol" elements and accepts indexes 0 to 3.
            if (mode == RemoteControlEnumType.WP4R)
            {
                // Maps the zero-based index to one of four element sets. For example, buttonIndex
                // 2 reaches case 2, which hides grid_remote_4ButtonsWithVol_button3 together with
                // its enable1 to enable4 buttons.
                switch (buttonIndex)
                {
                    case 0:
                        {
                            // Hidden, unlike Collapsed, keeps the element's space in the layout.
                            // Hiding one button's selector therefore does not shift the other
                            // selectors or buttons around it.
                            grid_remote_4ButtonsWithVol_button1.Visibility = Visibility.Hidden;
                            // The enable buttons are set one by one rather than relying on the
                            // grid, so they end up hidden whether or not they sit inside that grid
                            // in the layout tree.
                            button_remote_4ButtonsWithVol_button1_enable1.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button1_enable2.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button1_enable3.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button1_enable4.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 1:
                        {
                            grid_remote_4ButtonsWithVol_button2.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button2_enable1.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button2_enable2.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button2_enable3.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button2_enable4.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 2:
                        {
                            grid_remote_4ButtonsWithVol_button3.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button3_enable1.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button3_enable2.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button3_enable3.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button3_enable4.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 3:
                        {
                            grid_remote_4ButtonsWithVol_button4.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button4_enable1.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button4_enable2.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button4_enable3.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button4_enable4.Visibility = Visibility.Hidden;

                            break;
                        }
                    // An index outside 0 to 3 in the WP4R layout, such as 4 or -1, changes no
                    // visibility at all. The call leaves every element as it was and only writes a
                    // message.
                    default:
                        {
                            // String concatenation puts the raw index into the message, so
                            // buttonIndex 4 produces a line ending in "Param was 4".
                            Console.WriteLine("Helper_HideZoneSelector 4buttonswithvol -> buttonIndex Switch param not found. Param was " + buttonIndex);
                            break;
                        }
                }

            }
            // The WP10 layout has ten selectors, so valid indexes run from 0 to 9. Its elements
            // use the "10Buttons" names without any suffix.
            if (mode == RemoteControlEnumType.WP10)
            {
                // Same index-to-element scheme as the four-button layouts, extended to ten cases,
                // each hiding one grid and its four enable buttons.
                switch (buttonIndex)
                {
                    case 0:
                        {
                            // Index 0 hides the first selector of the ten-button layout,
                            // grid_remote_10Buttons_button1, along with its four enable buttons.
                            grid_remote_10Buttons_button1.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button1_enable1.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button1_enable2.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button1_enable3.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button1_enable4.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 1:
                        {
                            grid_remote_10Buttons_button2.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button2_enable1.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button2_enable2.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button2_enable3.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button2_enable4.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 2:
                        {
                            grid_remote_10Buttons_button3.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button3_enable1.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button3_enable2.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button3_enable3.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button3_enable4.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 3:
                        {
                            grid_remote_10Buttons_button4.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button4_enable1.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button4_enable2.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button4_enable3.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button4_enable4.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 4:
                        {
                            // Worked case: with mode WP10 and buttonIndex 4, this case hides
                            // grid_remote_10Buttons_button5 and
                            // button_remote_10Buttons_button5_enable1 to enable4, because the
                            // names are one higher than the index.
                            grid_remote_10Buttons_button5.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button5_enable1.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button5_enable2.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button5_enable3.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button5_enable4.Visibility = Visibility.Hidden;

                            break;

                        }
                    case 5:
                        {
                            grid_remote_10Buttons_button6.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button6_enable1.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button6_enable2.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button6_enable3.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button6_enable4.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 6:
                        {
                            grid_remote_10Buttons_button7.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button7_enable1.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button7_enable2.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button7_enable3.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button7_enable4.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 7:
                        {
                            grid_remote_10Buttons_button8.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button8_enable1.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button8_enable2.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button8_enable3.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button8_enable4.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 8:
                        {
                            grid_remote_10Buttons_button9.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button9_enable1.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button9_enable2.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button9_enable3.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button9_enable4.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 9:
                        {
                            // Index 9 is the last valid value and maps to the "button10" elements.
                            // Index 10 and above, or any negative index, goes to the default case.
                            grid_remote_10Buttons_button10.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button10_enable1.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button10_enable2.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button10_enable3.Visibility = Visibility.Hidden;
                            button_remote_10Buttons_button10_enable4.Visibility = Visibility.Hidden;

                            break;
                        }
                    // In this layout an unmatched index is handled more broadly than in the
                    // four-button WithVol layouts. For example, WP10 with buttonIndex 10 hides no
                    // single selector and instead goes on to the whole-control call below.
                    default:
                        {
                            // Runs before the log line, so Helper_HideAllZoneSelector has already
                            // been called by the time the message is written.
                            this.Helper_HideAllZoneSelector();
                            // The message names the "10buttons" branch, which lets the log show
                            // which layout received the out-of-range index.
                            Console.WriteLine("Helper_HideZoneSelector 10buttons -> buttonIndex Switch param not found. Param was " + buttonIndex);

                            break;
                        }
                }

            }
            // The WP4S layout has its own set of four selectors. Each field name carries a _WP4S
            // suffix, so button1 here is a different element from button1 in the WP4M or WP4S_EU
            // layouts. Valid indexes run from 0 to 3.
            if (mode == RemoteControlEnumType.WP4S)
            {
                switch (buttonIndex)
                {
                    case 0:
                        {
                            // Index 0 hides the first WP4S selector grid and its four enable
                            // buttons. Indexes 1 to 3 follow the same pattern with button2 to
                            // button4.
                            grid_remote_4Buttons_button1_WP4S.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button1_enable1_WP4S.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button1_enable2_WP4S.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button1_enable3_WP4S.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button1_enable4_WP4S.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 1:
                        {
                            grid_remote_4Buttons_button2_WP4S.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button2_enable1_WP4S.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button2_enable2_WP4S.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button2_enable3_WP4S.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button2_enable4_WP4S.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 2:
                        {
                            grid_remote_4Buttons_button3_WP4S.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button3_enable1_WP4S.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button3_enable2_WP4S.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button3_enable3_WP4S.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button3_enable4_WP4S.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 3:
                        {
                            grid_remote_4Buttons_button4_WP4S.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button4_enable1_WP4S.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button4_enable2_WP4S.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button4_enable3_WP4S.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button4_enable4_WP4S.Visibility = Visibility.Hidden;

                            break;
                        }
                    // Any index other than 0 to 3 in the WP4S layout ends here.
                    default:
                        {
                            // As in the WP10 branch, an out-of-range index triggers
                            // Helper_HideAllZoneSelector before the message is written, rather
                            // than leaving the other selectors untouched.
                            this.Helper_HideAllZoneSelector();
                            Console.WriteLine("Helper_HideZoneSelector WP4S -> buttonIndex Switch param not found. Param was " + buttonIndex);

                            break;
                        }
                }

            }
            // The WP4S_EU layout mirrors WP4S, with each element name ending in _WP4S_EU instead,
            // so the two layouts are hidden independently. Indexes 0 to 3 are valid.
            if (mode == RemoteControlEnumType.WP4S_EU)
            {
                switch (buttonIndex)
                {
                    case 0:
                        {
                            // Index 0 in the WP4S_EU layout hides
                            // grid_remote_4Buttons_button1_WP4S_EU and its enable1 to enable4
                            // buttons.
                            grid_remote_4Buttons_button1_WP4S_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button1_enable1_WP4S_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button1_enable2_WP4S_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button1_enable3_WP4S_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button1_enable4_WP4S_EU.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 1:
                        {
                            grid_remote_4Buttons_button2_WP4S_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button2_enable1_WP4S_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button2_enable2_WP4S_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button2_enable3_WP4S_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button2_enable4_WP4S_EU.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 2:
                        {
                            grid_remote_4Buttons_button3_WP4S_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button3_enable1_WP4S_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button3_enable2_WP4S_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button3_enable3_WP4S_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button3_enable4_WP4S_EU.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 3:
                        {
                            grid_remote_4Buttons_button4_WP4S_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button4_enable1_WP4S_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button4_enable2_WP4S_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button4_enable3_WP4S_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button4_enable4_WP4S_EU.Visibility = Visibility.Hidden;

                            break;
                        }
                    // Out-of-range indexes in the WP4S_EU layout, for example 5, reach this case.
                    default:
                        {
                            // Calls Helper_HideAllZoneSelector before logging, matching the WP4S
                            // and WP10 handling of an unknown index.
                            this.Helper_HideAllZoneSelector();
                            Console.WriteLine("Helper_HideZoneSelector WP4S_EU -> buttonIndex Switch param not found. Param was " + buttonIndex);

                            break;
                        }
                }
            }
            // The WP4M layout uses the same "4Buttons" element names as WP4S but with a _WP4M
            // suffix. Indexes 0 to 3 are valid.
            if (mode == RemoteControlEnumType.WP4M)
            {
                switch (buttonIndex)
                {
                    case 0:
                        {
                            // Index 0 in the WP4M layout hides the first WP4M selector grid and
                            // its four enable buttons. The remaining cases step through button2 to
                            // button4.
                            grid_remote_4Buttons_button1_WP4M.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button1_enable1_WP4M.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button1_enable2_WP4M.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button1_enable3_WP4M.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button1_enable4_WP4M.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 1:
                        {
                            grid_remote_4Buttons_button2_WP4M.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button2_enable1_WP4M.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button2_enable2_WP4M.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button2_enable3_WP4M.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button2_enable4_WP4M.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 2:
                        {
                            grid_remote_4Buttons_button3_WP4M.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button3_enable1_WP4M.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button3_enable2_WP4M.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button3_enable3_WP4M.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button3_enable4_WP4M.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 3:
                        {
                            grid_remote_4Buttons_button4_WP4M.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button4_enable1_WP4M.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button4_enable2_WP4M.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button4_enable3_WP4M.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button4_enable4_WP4M.Visibility = Visibility.Hidden;

                            break;
                        }
                    // Any WP4M index outside 0 to 3 ends here.
                    default:
                        {
                            // Hides through Helper_HideAllZoneSelector first and then logs the
                            // index with the WP4M label.
                            this.Helper_HideAllZoneSelector();
                            Console.WriteLine("Helper_HideZoneSelector WP4M -> buttonIndex Switch param not found. Param was " + buttonIndex);

                            break;
                        }
                }

            }
            // The WP4M_EU layout mirrors WP4M, with element names ending in _WP4M_EU. Indexes 0 to
            // 3 are valid.
            if (mode == RemoteControlEnumType.WP4M_EU)
            {
                switch (buttonIndex)
                {
                    case 0:
                        {
                            // Index 0 in the WP4M_EU layout hides
                            // grid_remote_4Buttons_button1_WP4M_EU and its enable1 to enable4
                            // buttons.
                            grid_remote_4Buttons_button1_WP4M_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button1_enable1_WP4M_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button1_enable2_WP4M_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button1_enable3_WP4M_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button1_enable4_WP4M_EU.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 1:
                        {
                            grid_remote_4Buttons_button2_WP4M_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button2_enable1_WP4M_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button2_enable2_WP4M_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button2_enable3_WP4M_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button2_enable4_WP4M_EU.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 2:
                        {
                            grid_remote_4Buttons_button3_WP4M_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button3_enable1_WP4M_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button3_enable2_WP4M_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button3_enable3_WP4M_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button3_enable4_WP4M_EU.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 3:
                        {
                            grid_remote_4Buttons_button4_WP4M_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button4_enable1_WP4M_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button4_enable2_WP4M_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button4_enable3_WP4M_EU.Visibility = Visibility.Hidden;
                            button_remote_4Buttons_button4_enable4_WP4M_EU.Visibility = Visibility.Hidden;

                            break;
                        }
                    // Unmatched WP4M_EU indexes reach this case.
                    default:
                        {
                            // As in the other plain four-button layouts,
                            // Helper_HideAllZoneSelector runs before the message is written.
                            this.Helper_HideAllZoneSelector();
                            Console.WriteLine("Helper_HideZoneSelector WP4M_EU -> buttonIndex Switch param not found. Param was " + buttonIndex);

                            break;
                        }
                }
            }
            // The WP4R_EU layout uses the same "4ButtonsWithVol" element names as WP4R, each with
            // an _WP4R_EU suffix. This is the last mode checked, and its indexes 0 to 3 are valid.
            if (mode == RemoteControlEnumType.WP4R_EU)
            {
                switch (buttonIndex)
                {
                    case 0:
                        {
                            // Index 0 in the WP4R_EU layout hides
                            // grid_remote_4ButtonsWithVol_button1_WP4R_EU and its four enable
                            // buttons. Indexes 1 to 3 map to button2 to button4 in the same way.
                            grid_remote_4ButtonsWithVol_button1_WP4R_EU.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button1_enable1_WP4R_EU.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button1_enable2_WP4R_EU.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button1_enable3_WP4R_EU.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button1_enable4_WP4R_EU.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 1:
                        {
                            grid_remote_4ButtonsWithVol_button2_WP4R_EU.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button2_enable1_WP4R_EU.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button2_enable2_WP4R_EU.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button2_enable3_WP4R_EU.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button2_enable4_WP4R_EU.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 2:
                        {
                            grid_remote_4ButtonsWithVol_button3_WP4R_EU.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button3_enable1_WP4R_EU.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button3_enable2_WP4R_EU.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button3_enable3_WP4R_EU.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button3_enable4_WP4R_EU.Visibility = Visibility.Hidden;

                            break;
                        }
                    case 3:
                        {
                            grid_remote_4ButtonsWithVol_button4_WP4R_EU.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button4_enable1_WP4R_EU.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button4_enable2_WP4R_EU.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button4_enable3_WP4R_EU.Visibility = Visibility.Hidden;
                            button_remote_4ButtonsWithVol_button4_enable4_WP4R_EU.Visibility = Visibility.Hidden;

                            break;
                        }
                    // As in the WP4R branch, an index outside 0 to 3 hides nothing here.
                    // Helper_HideAllZoneSelector is not called, so every element keeps its current
                    // visibility.
                    default:
                        {
                            // Writes the WP4R_EU label and the raw index, so buttonIndex -1
                            // produces a line ending in "Param was -1".
                            Console.WriteLine("Helper_HideZoneSelector WP4R_EU -> buttonIndex Switch param not found. Param was " + buttonIndex);
                            break;
                        }
                }
            }
        }
    }
}
