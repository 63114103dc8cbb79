/*
 * Hides the zone-selector grids and enable buttons of seven remote layout groups drawn by this
 * user control. It also maps a wallpanel zone enum value to the matching wallpanel configuration
 * object in the active repository. The hiding helper only ever sets Visibility.Hidden, so it works
 * as a reset: anything that should appear afterwards must be made visible by a later call. The
 * lookup helper reaches the repository through the application's main window at call time, so its
 * result follows whichever repository is active then. The two helpers share no fields; both act
 * only on controls of this user control and on objects reached through the main window.
 */
using System.Windows;
using System.Windows.Controls;
using PelteNia.Repository;

namespace PelteNia.Usercontrols
{
    /// <summary>
    /// WPXX_Usercontrol.xaml등의 상호 작용 논리
    /// </summary>
    public partial class WPXXUserControl : UserControl
    {
        /// <summary>
        /// Sets Visibility.Hidden on 34 grids and 136 buttons in seven groups named by the
        /// controls: 4ButtonsWithVol, 10Buttons, WP4S, WP4S_EU, WP4M, WP4M_EU and WP4R_EU. Hidden,
        /// unlike Collapsed, keeps each element's layout space, so the surrounding layout does not
        /// reflow while selectors are off. Every line writes the same value to a different control,
        /// so the order inside the method does not matter and repeated calls change nothing more.
        /// Calling it after a selector has been shown hides that selector again.
        /// </summary>
        private void Helper_HideAllZoneSelector()
        {
            // 4buttonWithVol
            grid_remote_4ButtonsWithVol_button1.Visibility = Visibility.Hidden;
            grid_remote_4ButtonsWithVol_button2.Visibility = Visibility.Hidden;
            grid_remote_4ButtonsWithVol_button3.Visibility = Visibility.Hidden;
            grid_remote_4ButtonsWithVol_button4.Visibility = Visibility.Hidden;

            // Each four-button group has four enable buttons per button, named buttonN_enableM,
            // which makes 16 per group. For example, button2_enable3 is the third enable button of
            // the second button.
            button_remote_4ButtonsWithVol_button1_enable1.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button1_enable2.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button1_enable3.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button1_enable4.Visibility = Visibility.Hidden;

            button_remote_4ButtonsWithVol_button2_enable1.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button2_enable2.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button2_enable3.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button2_enable4.Visibility = Visibility.Hidden;

            button_remote_4ButtonsWithVol_button3_enable1.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button3_enable2.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button3_enable3.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button3_enable4.Visibility = Visibility.Hidden;

            button_remote_4ButtonsWithVol_button4_enable1.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button4_enable2.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button4_enable3.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button4_enable4.Visibility = Visibility.Hidden;

            // 10Buttons
            grid_remote_10Buttons_button1.Visibility = Visibility.Hidden;
            grid_remote_10Buttons_button2.Visibility = Visibility.Hidden;
            grid_remote_10Buttons_button3.Visibility = Visibility.Hidden;
            grid_remote_10Buttons_button4.Visibility = Visibility.Hidden;
            grid_remote_10Buttons_button5.Visibility = Visibility.Hidden;
            grid_remote_10Buttons_button6.Visibility = Visibility.Hidden;
            grid_remote_10Buttons_button7.Visibility = Visibility.Hidden;
            grid_remote_10Buttons_button8.Visibility = Visibility.Hidden;
            grid_remote_10Buttons_button9.Visibility = Visibility.Hidden;
            grid_remote_10Buttons_button10.Visibility = Visibility.Hidden;

            //button 1
            button_remote_10Buttons_button1_enable1.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button1_enable2.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button1_enable3.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button1_enable4.Visibility = Visibility.Hidden;
            //button 2
            button_remote_10Buttons_button2_enable1.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button2_enable2.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button2_enable3.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button2_enable4.Visibility = Visibility.Hidden;
            //button 3
            button_remote_10Buttons_button3_enable1.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button3_enable2.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button3_enable3.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button3_enable4.Visibility = Visibility.Hidden;
            //button 4
            button_remote_10Buttons_button4_enable1.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button4_enable2.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button4_enable3.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button4_enable4.Visibility = Visibility.Hidden;
            //button 5
            button_remote_10Buttons_button5_enable1.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button5_enable2.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button5_enable3.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button5_enable4.Visibility = Visibility.Hidden;
            //button 6
            button_remote_10Buttons_button6_enable1.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button6_enable2.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button6_enable3.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button6_enable4.Visibility = Visibility.Hidden;
            //button 7
            button_remote_10Buttons_button7_enable1.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button7_enable2.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button7_enable3.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button7_enable4.Visibility = Visibility.Hidden;
            //button 8
            button_remote_10Buttons_button8_enable1.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button8_enable2.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button8_enable3.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button8_enable4.Visibility = Visibility.Hidden;
            //button 9
            button_remote_10Buttons_button9_enable1.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button9_enable2.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button9_enable3.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button9_enable4.Visibility = Visibility.Hidden;
            //button 10
            button_remote_10Buttons_button10_enable1.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button10_enable2.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button10_enable3.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button10_enable4.Visibility = Visibility.Hidden;

            //WP-4-S
            grid_remote_4Buttons_button1_WP4S.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button2_WP4S.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button3_WP4S.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button4_WP4S.Visibility = Visibility.Hidden;
            //button 1
            button_remote_4Buttons_button1_enable1_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable2_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable3_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable4_WP4S.Visibility = Visibility.Hidden;
            //button 2
            button_remote_4Buttons_button2_enable1_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable2_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable3_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable4_WP4S.Visibility = Visibility.Hidden;
            //button 3
            button_remote_4Buttons_button3_enable1_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable2_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable3_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable4_WP4S.Visibility = Visibility.Hidden;
            //button 4
            button_remote_4Buttons_button4_enable1_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable2_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable3_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable4_WP4S.Visibility = Visibility.Hidden;
            //WP-4s-EU
            grid_remote_4Buttons_button1_WP4S_EU.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button2_WP4S_EU.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button3_WP4S_EU.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button4_WP4S_EU.Visibility = Visibility.Hidden;
            //button 1
            button_remote_4Buttons_button1_enable1_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable2_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable3_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable4_WP4S_EU.Visibility = Visibility.Hidden;
            //button 2
            button_remote_4Buttons_button2_enable1_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable2_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable3_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable4_WP4S_EU.Visibility = Visibility.Hidden;
            //button 3
            button_remote_4Buttons_button3_enable1_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable2_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable3_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable4_WP4S_EU.Visibility = Visibility.Hidden;
            //button 4
            button_remote_4Buttons_button4_enable1_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable2_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable3_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable4_WP4S_EU.Visibility = Visibility.Hidden;
            // WP-4-M
            grid_remote_4Buttons_button1_WP4M.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button2_WP4M.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button3_WP4M.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button4_WP4M.Visibility = Visibility.Hidden;
            //button 1
            button_remote_4Buttons_button1_enable1_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable2_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable3_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable4_WP4M.Visibility = Visibility.Hidden;
            //button 2
            button_remote_4Buttons_button2_enable1_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable2_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable3_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable4_WP4M.Visibility = Visibility.Hidden;
            //button 3
            button_remote_4Buttons_button3_enable1_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable2_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable3_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable4_WP4M.Visibility = Visibility.Hidden;
            //button 4
            button_remote_4Buttons_button4_enable1_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable2_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable3_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable4_WP4M.Visibility = Visibility.Hidden;

            //WP-4-M-EU
            grid_remote_4Buttons_button1_WP4M_EU.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button2_WP4M_EU.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button3_WP4M_EU.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button4_WP4M_EU.Visibility = Visibility.Hidden;
            //button 1
            button_remote_4Buttons_button1_enable1_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable2_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable3_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable4_WP4M_EU.Visibility = Visibility.Hidden;
            //button 2
            button_remote_4Buttons_button2_enable1_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable2_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable3_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable4_WP4M_EU.Visibility = Visibility.Hidden;
            //button 3
            button_remote_4Buttons_button3_enable1_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable2_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable3_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable4_WP4M_EU.Visibility = Visibility.Hidden;
            //button 4
            button_remote_4Buttons_button4_enable1_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable2_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable3_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable4_WP4M_EU.Visibility = Visibility.Hidden;

            // The WP4R_EU group uses the 4ButtonsWithVol middle segment rather than 4Buttons, so
            // its names match the first, unsuffixed group apart from the _WP4R_EU ending. This is
            // the last group, bringing the totals to 34 grids and 136 buttons.
            grid_remote_4ButtonsWithVol_button1_WP4R_EU.Visibility = Visibility.Hidden;
            grid_remote_4ButtonsWithVol_button2_WP4R_EU.Visibility = Visibility.Hidden;
            grid_remote_4ButtonsWithVol_button3_WP4R_EU.Visibility = Visibility.Hidden;
            grid_remote_4ButtonsWithVol_button4_WP4R_EU.Visibility = Visibility.Hidden;
            //button 1
            button_remote_4ButtonsWithVol_button1_enable1_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button1_enable2_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button1_enable3_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button1_enable4_WP4R_EU.Visibility = Visibility.Hidden;
            //button 2
            button_remote_4ButtonsWithVol_button2_enable1_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button2_enable2_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button2_enable3_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button2_enable4_WP4R_EU.Visibility = Visibility.Hidden;
            //button 3
            button_remote_4ButtonsWithVol_button3_enable1_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button3_enable2_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button3_enable3_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button3_enable4_WP4R_EU.Visibility = Visibility.Hidden;
            //button 4
            button_remote_4ButtonsWithVol_button4_enable1_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button4_enable2_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button4_enable3_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button4_enable4_WP4R_EU.Visibility = Visibility.Hidden;
        }

        //Method to get the corresponding zoneXwallpanelY based on the zoneXEnum
        public PelteNia.Repository.RepoConfig.ZoneX_WallpanelY Helper_GetZoneXWallpanelY_BasedOnZoneXEnum(WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Application.Current.MainWindow is cast to MainWindow, so this helper needs the
            // application's main window to be of that type. A window of another type throws
            // InvalidCastException. A null main window casts to null and then throws
            // NullReferenceException on the ActiveRepo access below.
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;

            // Starting from zoneA_wallpanel1 gives the local a definite value before the switch,
            // as C# requires before the return. It is also what comes back for any enum value that
            // no case matches, such as an integer cast to WallpanelZoneXEnum that is none of the
            // sixteen listed names.
            PelteNia.Repository.RepoConfig.ZoneX_WallpanelY wallpanelToShow = mainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1;
            // The letter of the enum value picks the zone prefix and its digit picks the wallpanel
            // number: C2 returns zoneC_wallpanel2, and D4 returns zoneD_wallpanel4. Each case
            // reads mainWindow.ActiveRepo again, so the field comes from the repository active
            // during this call; nothing is cached between calls.
            switch (wallpanelZoneXEnum)
            {
                // A1 re-reads the same field the initializer already read, so its result equals
                // the default. Listing it keeps all sixteen names mapped explicitly.
                case WallpanelZoneXEnum.A1:
                    wallpanelToShow = mainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1;
                    break;
                case WallpanelZoneXEnum.A2:
                    wallpanelToShow = mainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2;
                    break;
                case WallpanelZoneXEnum.A3:
                    wallpanelToShow = mainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3;
                    break;
                case WallpanelZoneXEnum.A4:
                    wallpanelToShow = mainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4;
                    break;
                // Zone B mirrors zone A: B1 to B4 map to zoneB_wallpanel1 to zoneB_wallpanel4.
                case WallpanelZoneXEnum.B1:
                    wallpanelToShow = mainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1;
                    break;
                case WallpanelZoneXEnum.B2:
                    wallpanelToShow = mainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2;
                    break;
                case WallpanelZoneXEnum.B3:
                    wallpanelToShow = mainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3;
                    break;
                case WallpanelZoneXEnum.B4:
                    wallpanelToShow = mainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4;
                    break;
                // Every case ends with break, so exactly one assignment runs per call, and no case
                // falls through into the next zone's field.
                case WallpanelZoneXEnum.C1:
                    wallpanelToShow = mainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1;
                    break;
                case WallpanelZoneXEnum.C2:
                    wallpanelToShow = mainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2;
                    break;
                case WallpanelZoneXEnum.C3:
                    wallpanelToShow = mainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3;
                    break;
                case WallpanelZoneXEnum.C4:
                    wallpanelToShow = mainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4;
                    break;
                // Zone D is the last group handled. Any enum value beyond these cases falls back
                // to the zoneA_wallpanel1 default rather than raising an error.
                case WallpanelZoneXEnum.D1:
                    wallpanelToShow = mainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1;
                    break;
                case WallpanelZoneXEnum.D2:
                    wallpanelToShow = mainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2;
                    break;
                case WallpanelZoneXEnum.D3:
                    wallpanelToShow = mainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3;
                    break;
                case WallpanelZoneXEnum.D4:
                    wallpanelToShow = mainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4;
                    break;
            }

            // Returns the field value as read from the repository without a null check, so if the
            // selected zone field is null, the caller receives null.
            return wallpanelToShow;
        }
    }
}
