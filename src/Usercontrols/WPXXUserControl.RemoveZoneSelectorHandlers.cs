#pragma warning disable IDE0079 // Remove unnecessary suppression
#pragma warning disable CS0219 // Remove unused variable
#pragma warning disable CA1416 // Disable Platform Compatibility analyzer

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Reflection.Emit;
using System.Windows.Media.Animation;
using System.Drawing;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;
using System.Windows.Interop;
using System.Windows.Threading;
using Xceed.Wpf.Toolkit;
using static System.Collections.Specialized.BitVector32;
using System.Windows.Markup;

namespace PelteNia.Usercontrols
{
    public partial class WPXXUserControl : UserControl
    {
        /// <summary>
        /// Unsubscribes 136 buttons: 16 unsuffixed 4ButtonsWithVol, 40 10Buttons, and 16 each for
        /// the _WP4R_EU, _WP4S, _WP4S_EU, _WP4M and _WP4M_EU sets. Each -= removes at most one
        /// subscription of ZoneSelector_Clicked, so a button subscribed twice keeps one. Removing a
        /// handler that was never attached does nothing and throws nothing, so calling this again
        /// is harmless. Every field must already hold its element; a null field throws
        /// NullReferenceException, and the buttons after it stay subscribed.
        /// </summary>
        private void Helper_RemoveCallbackHandlerZoneSelectors() {
            // The unsuffixed 4ButtonsWithVol buttons are the ones Helper_ShowZoneSelector shows
            // for RemoteControlEnumType.WP4R: four groups of four, one group per remote button.
            button_remote_4ButtonsWithVol_button1_enable1.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable2.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable3.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable4.Click -= ZoneSelector_Clicked;

            // This is the second group, which Helper_ShowZoneSelector shows for buttonIndex 1,
            // because its index is zero-based while these names count from one.
            button_remote_4ButtonsWithVol_button2_enable1.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable2.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable3.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable4.Click -= ZoneSelector_Clicked;

            button_remote_4ButtonsWithVol_button3_enable1.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable2.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable3.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable4.Click -= ZoneSelector_Clicked;

            // This is the fourth and last unsuffixed 4ButtonsWithVol group, reached by buttonIndex
            // 3; after this line these 16 buttons have been handled.
            button_remote_4ButtonsWithVol_button4_enable1.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable2.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable3.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable4.Click -= ZoneSelector_Clicked;

            // The 10Buttons layout, shown for RemoteControlEnumType.WP10, has ten groups of four,
            // 40 buttons in all, running from button1 here to button10 below.
            button_remote_10Buttons_button1_enable1.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button1_enable2.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button1_enable3.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button1_enable4.Click -= ZoneSelector_Clicked;

            button_remote_10Buttons_button2_enable1.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button2_enable2.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button2_enable3.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button2_enable4.Click -= ZoneSelector_Clicked;

            button_remote_10Buttons_button3_enable1.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button3_enable2.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button3_enable3.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button3_enable4.Click -= ZoneSelector_Clicked;

            button_remote_10Buttons_button4_enable1.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button4_enable2.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button4_enable3.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button4_enable4.Click -= ZoneSelector_Clicked;

            // The fifth group matches WP10 buttonIndex 4; the pattern is the same for every group,
            // with the index one less than the number in the name.
            button_remote_10Buttons_button5_enable1.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button5_enable2.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button5_enable3.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button5_enable4.Click -= ZoneSelector_Clicked;

            button_remote_10Buttons_button6_enable1.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button6_enable2.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button6_enable3.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button6_enable4.Click -= ZoneSelector_Clicked;

            button_remote_10Buttons_button7_enable1.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button7_enable2.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button7_enable3.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button7_enable4.Click -= ZoneSelector_Clicked;

            button_remote_10Buttons_button8_enable1.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button8_enable2.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button8_enable3.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button8_enable4.Click -= ZoneSelector_Clicked;

            button_remote_10Buttons_button9_enable1.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button9_enable2.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button9_enable3.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button9_enable4.Click -= ZoneSelector_Clicked;

            // button10 is the last 10Buttons group, reached in Helper_ShowZoneSelector by
            // buttonIndex 9, the highest index any branch accepts.
            button_remote_10Buttons_button10_enable1.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button10_enable2.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button10_enable3.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button10_enable4.Click -= ZoneSelector_Clicked;

            // The _WP4R_EU suffix marks a second 4ButtonsWithVol set, made of fields separate from
            // the unsuffixed set above. Both sets are listed so the handler comes off whichever of
            // them carries it.
            button_remote_4ButtonsWithVol_button1_enable1_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable2_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable3_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable4_WP4R_EU.Click -= ZoneSelector_Clicked;

            button_remote_4ButtonsWithVol_button2_enable1_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable2_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable3_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable4_WP4R_EU.Click -= ZoneSelector_Clicked;

            button_remote_4ButtonsWithVol_button3_enable1_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable2_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable3_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable4_WP4R_EU.Click -= ZoneSelector_Clicked;

            button_remote_4ButtonsWithVol_button4_enable1_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable2_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable3_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable4_WP4R_EU.Click -= ZoneSelector_Clicked;

            // WP4S uses the 4Buttons layout, which has no WithVol in its names, with a _WP4S
            // suffix; again four groups of four.
            button_remote_4Buttons_button1_enable1_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable2_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable3_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable4_WP4S.Click -= ZoneSelector_Clicked;

            button_remote_4Buttons_button2_enable1_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable2_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable3_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable4_WP4S.Click -= ZoneSelector_Clicked;

            button_remote_4Buttons_button3_enable1_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable2_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable3_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable4_WP4S.Click -= ZoneSelector_Clicked;

            button_remote_4Buttons_button4_enable1_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable2_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable3_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable4_WP4S.Click -= ZoneSelector_Clicked;

            // The _WP4S_EU buttons are different fields from the _WP4S ones, so each set has to be
            // detached on its own line by line.
            button_remote_4Buttons_button1_enable1_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable2_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable3_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable4_WP4S_EU.Click -= ZoneSelector_Clicked;

            button_remote_4Buttons_button2_enable1_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable2_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable3_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable4_WP4S_EU.Click -= ZoneSelector_Clicked;

            button_remote_4Buttons_button3_enable1_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable2_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable3_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable4_WP4S_EU.Click -= ZoneSelector_Clicked;

            button_remote_4Buttons_button4_enable1_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable2_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable3_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable4_WP4S_EU.Click -= ZoneSelector_Clicked;

            // WP4M and, below it, WP4M_EU follow the same four-by-four pattern, each with its own
            // suffix.
            button_remote_4Buttons_button1_enable1_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable2_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable3_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable4_WP4M.Click -= ZoneSelector_Clicked;

            button_remote_4Buttons_button2_enable1_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable2_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable3_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable4_WP4M.Click -= ZoneSelector_Clicked;

            button_remote_4Buttons_button3_enable1_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable2_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable3_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable4_WP4M.Click -= ZoneSelector_Clicked;

            button_remote_4Buttons_button4_enable1_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable2_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable3_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable4_WP4M.Click -= ZoneSelector_Clicked;

            // This is the last set. When the method returns, all 136 buttons listed here have had
            // one ZoneSelector_Clicked subscription removed.
            button_remote_4Buttons_button1_enable1_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable2_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable3_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable4_WP4M_EU.Click -= ZoneSelector_Clicked;

            button_remote_4Buttons_button2_enable1_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable2_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable3_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable4_WP4M_EU.Click -= ZoneSelector_Clicked;

            button_remote_4Buttons_button3_enable1_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable2_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable3_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable4_WP4M_EU.Click -= ZoneSelector_Clicked;

            button_remote_4Buttons_button4_enable1_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable2_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable3_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable4_WP4M_EU.Click -= ZoneSelector_Clicked;
        }
    }
}
