/*
 * Drives one wallpanel slot card. The control's Tag (for example "C2") picks a zone and slot entry
 * from the main window's active repository, and the card then shows either the paired device's
 * details or one of several add-device pages. A 250 ms timer refreshes the offline and
 * incompatible covers on every tick, and for a bound device also the online and identify
 * indicators. A 10 ms timer keeps the Z624PS add button's visibility in step with its flag. Add
 * buttons create a default slave folder for the slot, reload the slot's properties from it and
 * mark the slot dirty, while delete and unpair remove the folder, can send a console delete
 * command and blank the entry. UpdateFormValues is the common refresh path: it rebinds from the
 * Tag, recomputes the active model and view mode, and recolours the card.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using PelteNia.DialogBoxes;
using PelteNia.Helpers;
using PelteNia.Repository;

namespace PelteNia.Usercontrols
{
    /// <summary>
    /// Interaction logic for WallpanelPairedUserControl.xaml
    /// </summary>
    /// 

    public partial class WallpanelPairedUserControl : UserControl
    {
        /// <summary>
        /// Fires UpdateWindow every 250 ms. As a DispatcherTimer it ticks on the UI thread, so the
        /// handler can touch controls directly.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer updateStatusTimer;
        /// <summary>
        /// Fires UpdateViewRealTime every 10 ms. Its only job is to mirror flag_showZ624PSButton
        /// onto the Z624PS add button.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer updateViewTimer;

        /// <summary>
        /// Slot entry the card shows and edits. Helper_RefreshRepositoryBindings replaces this
        /// initial empty instance with the repository entry chosen by Tag. The add, delete, unpair
        /// and retrieve handlers write its model, serial and slave folder name.
        /// </summary>
        public PelteNia.Repository.RepoConfig.ZoneX_WallpanelY gZoneX_WallpanelY = new RepoConfig.ZoneX_WallpanelY();
        /// <summary>
        /// Holds a device detected for this slot but not yet assigned to it. In this class it is
        /// only read and reset. A non-empty serial here makes Helper_UpdateUI switch an empty slot
        /// to the FW-unassigned page.
        /// </summary>
        public PelteNia.Repository.RepoConfig.ZoneX_WallpanelY gZoneX_WallpanelY_fwUnassigned = new RepoConfig.ZoneX_WallpanelY();
        /// <summary>
        /// Derived from the bound model in Helper_UpdateUI. It is handed to the configure window,
        /// and when it is Z624PS, button_Configure_Click returns early.
        /// </summary>
        public PelteNia.Repository.RemoteControlEnumType ActiveRemoteControlType = RemoteControlEnumType.None;
        /// <summary>
        /// Holds at most one configure window per card. Click handlers reuse it while IsLoaded is
        /// true and create a new one after it closes.
        /// </summary>
        public WallpanelsWindow wallpanelsSubWindow;

        /// <summary>
        /// Latch used within this class only by Helper_UpdateRemoteStatus. It is set whenever the
        /// device reports offline and cleared on the next online report, subject to the re-arm rule
        /// there.
        /// </summary>
        public bool sendIdentifyCmdOffFlag = false;
        /// <summary>
        /// When true, Helper_UpdateIncompatibleCover shows the incompatible cover over slots whose
        /// serial contains "XXX". Each add handler resets it to false.
        /// </summary>
        public bool flag_EnableIncompatibleCover = false;
        /// <summary>
        /// Read by Helper_SetViewMode and by every UpdateViewRealTime tick to show or hide
        /// button_AddZ624PS.
        /// </summary>
        public bool flag_showZ624PSButton = true;

        /// <summary>
        /// Each value selects which single grid Helper_SetViewMode makes visible. LINKED_WPXX falls
        /// into its final branch and shows grid_PairedMode.
        /// </summary>
        public enum WallpanelPairedMode
        {
            LINKED_WPXX,
            ADD_WP10_WP4R_WPVOL_WP4S_WP4S_EU_WP4R_EU_WPVOL_EU,
            ADD_WPBT_WPBT_EU,
            ADD_WPBT_WPBT_EU_Z624PS,
            FWPAIRED_UIUNASSIGNEDMODE
        };

        /// <summary>
        /// Last mode passed to Helper_SetViewMode. Within this class it is written there and never
        /// read.
        /// </summary>
        private WallpanelPairedMode wallpanelPairedMode = WallpanelPairedMode.ADD_WP10_WP4R_WPVOL_WP4S_WP4S_EU_WP4R_EU_WPVOL_EU;
        /// <summary>
        /// Slot identity resolved from Tag. It stays ZZ until Helper_RefreshRepositoryBindings
        /// meets a known tag, and it names the slave folders the add handlers create. The field
        /// shares its type's name, so expressions such as WallpanelZoneXEnum.A1 resolve to the enum
        /// member.
        /// </summary>
        private WallpanelZoneXEnum WallpanelZoneXEnum = WallpanelZoneXEnum.ZZ;

        /// <summary>
        /// Both timers start as soon as the control is built. They stop on Unloaded so hidden cards
        /// stop polling, and restart on each Loaded.
        /// </summary>
        public WallpanelPairedUserControl()
        {
            InitializeComponent();

            updateStatusTimer = new System.Windows.Threading.DispatcherTimer();
            updateStatusTimer.Tick += new EventHandler(UpdateWindow);
            updateStatusTimer.Interval = TimeSpan.FromMilliseconds(250);
            updateStatusTimer.Start();

            updateViewTimer = new System.Windows.Threading.DispatcherTimer();
            updateViewTimer.Tick += new EventHandler(UpdateViewRealTime);
            updateViewTimer.Interval = TimeSpan.FromMilliseconds(10);
            updateViewTimer.Start();

            // Start on a DispatcherTimer that is already running has no effect, so the first
            // Loaded after construction changes nothing.
            Loaded += (s, e) => { updateStatusTimer.Start(); updateViewTimer.Start(); };
            Unloaded += (s, e) => { updateStatusTimer.Stop(); updateViewTimer.Stop(); };
        }

        /// <summary>
        /// Common refresh path, called after every add, delete, unpair and retrieve. Tag must be
        /// set before calling, because its ToString runs here outside any try and a null Tag would
        /// throw.
        /// </summary>
        public void UpdateFormValues()
        {
            // Rebinding first makes sure the model and serial read by Helper_UpdateUI come from
            // the entry named by Tag.
            Helper_RefreshRepositoryBindings();
            Helper_UpdateUI();

            // Rows B and D get a darker shade, so alternate zone rows stand apart. For example,
            // Tag "B3" gives #EFEFEF and "C3" gives #F7F7F7.
            if (Tag.ToString() == "B1" ||
                Tag.ToString() == "B2" ||
                Tag.ToString() == "B3" ||
                Tag.ToString() == "B4" ||
                Tag.ToString() == "D1" ||
                Tag.ToString() == "D2" ||
                Tag.ToString() == "D3" ||
                Tag.ToString() == "D4")
            {
                border_Container.Background = (SolidColorBrush)(new BrushConverter().ConvertFromString("#EFEFEF"));
            }
            else
            {
                border_Container.Background = (SolidColorBrush)(new BrushConverter().ConvertFromString("#F7F7F7"));
            }
        }

        /// <summary>
        /// Shows exactly one of the five page grids for the given mode. Only the FW-unassigned
        /// branch fills labels: it takes the model (underscores turned into hyphens, so "WP4S_EU"
        /// shows "WP4S-EU") and the serial from gZoneX_WallpanelY_fwUnassigned.
        /// </summary>
        public void Helper_SetViewMode(WallpanelPairedMode mode)
        {
            wallpanelPairedMode = mode;
            if (mode == WallpanelPairedMode.ADD_WP10_WP4R_WPVOL_WP4S_WP4S_EU_WP4R_EU_WPVOL_EU)
            {
                grid_PairedMode.Visibility = Visibility.Hidden;
                grid_AddDeviceType1.Visibility = Visibility.Visible;
                grid_AddDeviceType2.Visibility = Visibility.Hidden;
                grid_AddDeviceType3.Visibility = Visibility.Hidden;
                grid_FWUnassignedMode.Visibility = Visibility.Hidden;
            }
            else if (mode == WallpanelPairedMode.ADD_WPBT_WPBT_EU)
            {
                grid_PairedMode.Visibility = Visibility.Hidden;
                grid_AddDeviceType1.Visibility = Visibility.Hidden;
                grid_AddDeviceType2.Visibility = Visibility.Visible;
                grid_AddDeviceType3.Visibility = Visibility.Hidden;
                grid_FWUnassignedMode.Visibility = Visibility.Hidden;
            }
            else if (mode == WallpanelPairedMode.ADD_WPBT_WPBT_EU_Z624PS)
            {
                grid_PairedMode.Visibility = Visibility.Hidden;
                grid_AddDeviceType1.Visibility = Visibility.Hidden;
                grid_AddDeviceType2.Visibility = Visibility.Hidden;
                grid_AddDeviceType3.Visibility = Visibility.Visible;
                grid_FWUnassignedMode.Visibility = Visibility.Hidden;

                // Applied once here for this mode; UpdateViewRealTime keeps re-applying the same
                // flag afterwards.
                if (flag_showZ624PSButton)
                {
                    button_AddZ624PS.Visibility = Visibility.Visible;
                }
                else
                {
                    button_AddZ624PS.Visibility = Visibility.Hidden;
                }
            }
            else if (mode == WallpanelPairedMode.FWPAIRED_UIUNASSIGNEDMODE)
            {
                grid_PairedMode.Visibility = Visibility.Hidden;
                grid_AddDeviceType1.Visibility = Visibility.Hidden;
                grid_AddDeviceType2.Visibility = Visibility.Hidden;
                grid_AddDeviceType3.Visibility = Visibility.Hidden;
                grid_FWUnassignedMode.Visibility = Visibility.Visible;
                label_Model_FWUnassignedMode.Content = gZoneX_WallpanelY_fwUnassigned.properties.model.Replace("_", "-");
                // Shows the raw model, underscores included, with the serial after it in
                // parentheses.
                textBlock_CoverConfiguration_FWUnassignedMode.Content = "Detected paired wallpanel: " + gZoneX_WallpanelY_fwUnassigned.properties.model + " (" + gZoneX_WallpanelY_fwUnassigned.properties.serial + ")";
            }
            else
            {
                grid_PairedMode.Visibility = Visibility.Visible;
                grid_AddDeviceType1.Visibility = Visibility.Hidden;
                grid_AddDeviceType2.Visibility = Visibility.Hidden;
                grid_AddDeviceType3.Visibility = Visibility.Hidden;
                grid_FWUnassignedMode.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Helper_UpdateUI also calls this directly with null arguments, purely to rebind from Tag.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Helper_RefreshRepositoryBindings();
        }

        /// <summary>
        /// Status tick. The cover is refreshed on every tick, even for an empty slot, so offline
        /// mode and the incompatible flag show without a bound device. The online and identify
        /// indicators are skipped while the slot has no serial or the main window has blockUpdate
        /// set.
        /// </summary>
        private void UpdateWindow(object sender, EventArgs e)
        {
            Helper_UpdateIncompatibleCover();

            // An empty serial means nothing is bound to poll.
            if (gZoneX_WallpanelY.properties.serial == "")
            {
                return;
            }
            if (((MainWindow)Application.Current.MainWindow).blockUpdate == true)
            {
                return;
            }
            // Remote status runs first because Helper_UpdateIdentifyMode reads the ONLINE/OFFLINE
            // text that this call writes.
            Helper_UpdateRemoteStatus(gZoneX_WallpanelY.properties.onlinestatus);
            Helper_UpdateIdentifyMode(gZoneX_WallpanelY.properties.identifymode);
        }

        /// <summary>
        /// Runs every 10 ms, so any change to flag_showZ624PSButton reaches the button within one
        /// tick without calling Helper_SetViewMode.
        /// </summary>
        private void UpdateViewRealTime (object sender, EventArgs e)
        {
            if(flag_showZ624PSButton)
            {
                button_AddZ624PS.Visibility = Visibility.Visible;
            }
            else
            {
                button_AddZ624PS.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Chooses which cover overlays the card. Offline mode on the main window wins and hides
        /// the other covers. Otherwise both offline covers are hidden, and the incompatible cover
        /// appears only when the flag is on and the serial is non-empty and contains "XXX". For
        /// example, a slot added here at A1 has serial "NSNN1234EJAXXXA1", so it gets the cover
        /// only if Helper_SetEnableIncompatibleCover was called after the add.
        /// border_CoverConfiguration_OfflineWP is hidden in both branches.
        /// </summary>
        public void Helper_UpdateIncompatibleCover()
        {
            //UPDATES THE COVER BASED ON BUSINESS LOGIC

            //Business Logic Order:
            //#1 Logic = Offline - will have higher priority
            //#2 Logic = Incompatible WP - will have lower priority 

            // #1 Logic:
            if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag == true)
            {
                border_CoverConfiguration_Offline.Visibility = Visibility.Visible;
                border_CoverConfiguration_IncompatibleWP.Visibility = Visibility.Hidden;
                border_CoverConfiguration_OfflineWP.Visibility = Visibility.Hidden;
            }
            else
            {
                border_CoverConfiguration_Offline.Visibility = Visibility.Hidden;
                border_CoverConfiguration_OfflineWP.Visibility = Visibility.Hidden;

                // #2 Logic:
                if (flag_EnableIncompatibleCover == true)
                {
                    // The empty check comes first, so an empty slot never shows the cover.
                    if (gZoneX_WallpanelY.properties.serial == "")
                    {
                        border_CoverConfiguration_IncompatibleWP.Visibility = Visibility.Hidden;
                    }
                    else if(gZoneX_WallpanelY.properties.serial.Contains("XXX"))
                    {
                        border_CoverConfiguration_IncompatibleWP.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        border_CoverConfiguration_IncompatibleWP.Visibility = Visibility.Hidden;
                    }
                }
                else
                {
                    border_CoverConfiguration_IncompatibleWP.Visibility = Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// The change shows on the next 250 ms status tick, when Helper_UpdateIncompatibleCover
        /// reads the flag.
        /// </summary>
        public void Helper_SetEnableIncompatibleCover()
        {
            flag_EnableIncompatibleCover = true;
        }
        public void Helper_SetDisableIncompatibleCover()
        {
            flag_EnableIncompatibleCover = false;
        }

        /// <summary>
        /// Reports the flag only; the cover's visibility may lag it by up to one tick.
        /// </summary>
        public bool Helper_GetStateIncompatibleCover()
        {
            return flag_EnableIncompatibleCover;
        }


        /// <summary>
        /// Updates the status label, its colour and the identify toggle from onlineFlag, and
        /// maintains the sendIdentifyCmdOffFlag latch. Going offline also unchecks and disables the
        /// toggle, so identify mode cannot stay on for a device reported offline.
        /// </summary>
        public void Helper_UpdateRemoteStatus(bool onlineFlag)
        {
            // Logs on every call, which means every 250 ms for each bound card.
            Console.WriteLine("UC Helper_UpdateRemoteStatus: " + gZoneX_WallpanelY.properties.serial + " Online: " + onlineFlag.ToString());
            // Any offline report arms the latch.
            if (onlineFlag == false)
            {
                sendIdentifyCmdOffFlag = true;
            }
            if (sendIdentifyCmdOffFlag == true)
            {
                // The latch clears only on an online report after it was armed. It is re-armed if
                // the main window is not in offline mode, gMutexIsAvailable is true and
                // blockUpdate is true, so the next online report tries again.
                if (onlineFlag == true)
                {
                    sendIdentifyCmdOffFlag = false;
                    
                    if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag == false)
                    {
                        if (((MainWindow)Application.Current.MainWindow).gMutexIsAvailable == true)
                        {
                            if(((MainWindow)Application.Current.MainWindow).blockUpdate == true)
                            {
                                sendIdentifyCmdOffFlag = true;
                            }
                        }
                    }
                }
            }

            // The label text doubles as state: Helper_UpdateIdentifyMode and
            // toggle_IdentifyMode_Checked compare it to "ONLINE" and "OFFLINE", so these strings
            // must stay in step.
            label_OnlineStatus.Content = (onlineFlag == true) ? "ONLINE" : "OFFLINE";
            label_OnlineStatus.Foreground = (onlineFlag == true) ? Brushes.Green : Brushes.Red;
            // The toggle is usable only while the device reports online.
            toggle_IdentifyMode.IsEnabled = (onlineFlag == true) ? true : false;
            if (onlineFlag == false)
            {
                toggle_IdentifyMode.IsChecked = false;
            }
        }

        /// <summary>
        /// Mirrors the reported identify mode onto the toggle, then forces it off when the status
        /// label reads OFFLINE. On the status tick, Helper_UpdateRemoteStatus writes that label
        /// just before this call.
        /// </summary>
        public void Helper_UpdateIdentifyMode(bool identifyModeStatus)
        {
            if (identifyModeStatus == true)
            {
                toggle_IdentifyMode.IsChecked = true;
            }
            else
            {
                toggle_IdentifyMode.IsChecked = false;
            }

            if (label_OnlineStatus.Content.ToString() == "OFFLINE")
            {
                toggle_IdentifyMode.IsChecked = false;
            }
        }

        /// <summary>
        /// Maps Tag to one of sixteen repository entries, zones A to D by slots 1 to 4, and stamps
        /// the slot's enum on both the entry and this control. For example, Tag "C2" binds
        /// zoneC_wallpanel2 and sets C2. Unknown tags leave the previous binding and enum
        /// untouched. Any exception, such as a null Tag, is swallowed with the same result.
        /// </summary>
        public void Helper_RefreshRepositoryBindings()
        {
            //Load ZoneX to gZoneX_WallpanelY and set the WallpanelZoneXEnum
            try
            {
                // Matching is exact and case-sensitive, so "a1" falls to default.
                switch (Tag.ToString())
                {
                    case ("A1"):
                        gZoneX_WallpanelY = ((MainWindow)Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1;
                        gZoneX_WallpanelY.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.A1;
                        WallpanelZoneXEnum = WallpanelZoneXEnum.A1;
                        break;
                    case ("A2"):
                        gZoneX_WallpanelY = ((MainWindow)Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2;
                        gZoneX_WallpanelY.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.A2;
                        WallpanelZoneXEnum = WallpanelZoneXEnum.A2;
                        break;
                    case ("A3"):
                        gZoneX_WallpanelY = ((MainWindow)Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3;
                        gZoneX_WallpanelY.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.A3;
                        WallpanelZoneXEnum = WallpanelZoneXEnum.A3;
                        break;
                    case ("A4"):
                        gZoneX_WallpanelY = ((MainWindow)Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4;
                        gZoneX_WallpanelY.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.A4;
                        WallpanelZoneXEnum = WallpanelZoneXEnum.A4;
                        break;
                    case ("B1"):
                        gZoneX_WallpanelY = ((MainWindow)Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1;
                        gZoneX_WallpanelY.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.B1;
                        WallpanelZoneXEnum = WallpanelZoneXEnum.B1;
                        break;
                    case ("B2"):
                        gZoneX_WallpanelY = ((MainWindow)Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2;
                        gZoneX_WallpanelY.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.B2;
                        WallpanelZoneXEnum = WallpanelZoneXEnum.B2;
                        break;
                    case ("B3"):
                        gZoneX_WallpanelY = ((MainWindow)Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3;
                        gZoneX_WallpanelY.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.B3;
                        WallpanelZoneXEnum = WallpanelZoneXEnum.B3;
                        break;
                    case ("B4"):
                        gZoneX_WallpanelY = ((MainWindow)Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4;
                        gZoneX_WallpanelY.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.B4;
                        WallpanelZoneXEnum = WallpanelZoneXEnum.B4;
                        break;
                    case ("C1"):
                        gZoneX_WallpanelY = ((MainWindow)Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1;
                        gZoneX_WallpanelY.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.C1;
                        WallpanelZoneXEnum = WallpanelZoneXEnum.C1;
                        break;
                    case ("C2"):
                        gZoneX_WallpanelY = ((MainWindow)Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2;
                        gZoneX_WallpanelY.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.C2;
                        WallpanelZoneXEnum = WallpanelZoneXEnum.C2;
                        break;
                    case ("C3"):
                        gZoneX_WallpanelY = ((MainWindow)Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3;
                        gZoneX_WallpanelY.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.C3;
                        WallpanelZoneXEnum = WallpanelZoneXEnum.C3;
                        break;
                    case ("C4"):
                        gZoneX_WallpanelY = ((MainWindow)Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4;
                        gZoneX_WallpanelY.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.C4;
                        WallpanelZoneXEnum = WallpanelZoneXEnum.C4;
                        break;
                    case ("D1"):
                        gZoneX_WallpanelY = ((MainWindow)Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1;
                        gZoneX_WallpanelY.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.D1;
                        WallpanelZoneXEnum = WallpanelZoneXEnum.D1;
                        break;
                    case ("D2"):
                        gZoneX_WallpanelY = ((MainWindow)Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2;
                        gZoneX_WallpanelY.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.D2;
                        WallpanelZoneXEnum = WallpanelZoneXEnum.D2;
                        break;
                    case ("D3"):
                        gZoneX_WallpanelY = ((MainWindow)Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3;
                        gZoneX_WallpanelY.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.D3;
                        WallpanelZoneXEnum = WallpanelZoneXEnum.D3;
                        break;
                    case ("D4"):
                        gZoneX_WallpanelY = ((MainWindow)Application.Current.MainWindow).ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4;
                        gZoneX_WallpanelY.properties.wallpanelZoneXEnum = WallpanelZoneXEnum.D4;
                        WallpanelZoneXEnum = WallpanelZoneXEnum.D4;
                        break;
                    // No match keeps whatever entry was bound before, which is initially the empty
                    // instance created with the field.
                    default:
                        break;
                }
            } catch { }
        }

        /// <summary>
        /// Marks the slot dirty on the main window before anything else, including for Z624PS,
        /// where the method then returns without opening a window. Otherwise it opens a single
        /// configure window, or brings the open one forward and shakes it.
        /// </summary>
        private void button_Configure_Click(object sender, RoutedEventArgs e)
        { 
            ((MainWindow)Application.Current.MainWindow).Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum);
            
            if (RemoteControlEnumType.Z624PS == ActiveRemoteControlType)
            {
                //DO NOTHING FOR Z624PS SCREEN - IT IS NOT CONFIGURED HERE
                return;
            }

            // IsLoaded turns false once a shown window has been closed, so a closed window is
            // replaced rather than reactivated.
            if (wallpanelsSubWindow == null || wallpanelsSubWindow.IsLoaded == false)
            {
                wallpanelsSubWindow = new WallpanelsWindow();
                wallpanelsSubWindow.ShowInTaskbar = false;
                wallpanelsSubWindow.Owner = Application.Current.MainWindow;
                // Type and zone must be set before UpdateFormValues so the window loads the right
                // slot.
                wallpanelsSubWindow.ActiveRemoteControlType = ActiveRemoteControlType;
                wallpanelsSubWindow.WallpanelZoneXEnum = WallpanelZoneXEnum;
                wallpanelsSubWindow.UpdateFormValues();
                wallpanelsSubWindow.Show();
            }
            else
            {
                // An open window is reused and drawn attention to rather than duplicated.
                wallpanelsSubWindow.Activate();
                MainWindowHelper.Helper_AnimateWindowVibrate(wallpanelsSubWindow);
            }
        }

        /// <summary>
        /// Clears the slot's dirty flag first. While a configure window for this card is open, it
        /// refuses to delete and brings that window forward instead. A slot with a real firmware
        /// version goes through the full unpair path. Any other slot, such as one added locally,
        /// only has its folder deleted through PerformDeleteWallpanel.
        /// </summary>
        private void button_Delete_Click(object sender, RoutedEventArgs e)
        {            
            ((MainWindow)Application.Current.MainWindow).Helper_ClearWallpanelXDirtyFlag(WallpanelZoneXEnum);
                       
            if (wallpanelsSubWindow != null && wallpanelsSubWindow.IsLoaded == true)
            {
                wallpanelsSubWindow.Activate();
                MainWindowHelper.Helper_AnimateWindowVibrate(wallpanelsSubWindow);
            }
            else
            {
                // app is used as the firmware version. An empty string, or one containing "0.0.0",
                // routes to the local-only branch.
                if (gZoneX_WallpanelY.properties.app.Contains("0.0.0") == false
                    && gZoneX_WallpanelY.properties.app != System.String.Empty)
                {
                    // The prompt returns true for Yes; No leaves everything untouched.
                    if (MainWindowHelper.Helper_Popup_ShowPromptMessage(
                                               "This will unpair and remove the paired device and its configuration." +
                                                       "\nDo you want to continue?",
                                               "Delete Device",
                                               PromptPopupWindowButtonEnum.YesNo))
                    {
                        //DELETE SLAVE FOLDER ...
                        try
                        {
                            // The inner try lets a failed folder delete be reported while the
                            // console delete is still attempted.
                            try
                            {
                                // Path.Combine receives a single string that is already
                                // concatenated, so the path is exactly the roaming slave path
                                // followed by the folder name.
                                Directory.Delete(System.IO.Path.Combine(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + gZoneX_WallpanelY.configurations.slaveFolderName), true);
                            }
                            catch (Exception ex)
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to remove the slave folder. Error was: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                            }

                            // The console delete is sent only for a serial that is non-empty and
                            // lacks "XXX", and only when the main window is not in offline mode.
                            // Serials built by the add handlers here contain "XXX", so they never
                            // reach the device.
                            if (gZoneX_WallpanelY.properties.serial != "" && 
                                gZoneX_WallpanelY.properties.serial.Contains("XXX") == false &&
                                ((MainWindow)Application.Current.MainWindow).OfflineModeFlag == false)
                            {
                                ((MainWindow)Application.Current.MainWindow).ProgressIndefiniteStart("Removing wallpanel from system...");

                                // The console command names the slot by its slave folder, after
                                // "slave delete ".
                                string val = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave delete " + gZoneX_WallpanelY.configurations.slaveFolderName);
                                // An empty reply from the console command is treated as failure.
                                if (val == string.Empty)
                                {
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to delete device from the system.\nPlease ensure to do retrieve all configuration and perform unpair again.", "Error", PromptAlertWindowButtonEnum.OK);
                                }

                                ((MainWindow)Application.Current.MainWindow).ProgressIndefiniteStop();
                            }
                        }
                        catch (Exception ex)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to remove the slave. Error was: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                        }
                        //SET LOCAL PROPERTY VALUES TO EMPTY ...
                        gZoneX_WallpanelY.properties.model = "";
                        // The entry is blanked whether or not the deletes succeeded. After
                        // UpdateFormValues, the model maps to None and the slot shows its add
                        // page.
                        gZoneX_WallpanelY.properties.serial = "";
                        gZoneX_WallpanelY.configurations.slaveFolderName = "";

                        //REFRESH FORM VALUES ...
                        UpdateFormValues();
                    }
                }
                else
                {
                    // Slots without a real firmware version get a separate prompt and only a local
                    // delete.
                    if (MainWindowHelper.Helper_Popup_ShowPromptMessage(
                                              "This will delete the configured device slot." +
                                                      "\n\nDo you want to continue?",
                                              "Delete Device",
                                              PromptPopupWindowButtonEnum.YesNo))
                    {
                        PerformDeleteWallpanel();
                    }
                }
            }
        }
        /// <summary>
        /// Local-only removal: deletes the slot's slave folder, reporting a failure without
        /// stopping, then blanks the model, serial and folder name and refreshes. It sends no
        /// console command and does not touch the dirty flag.
        /// </summary>
        public void PerformDeleteWallpanel()
        {
            //DELETE SLAVE FOLDER ...
            try
            {
                Directory.Delete(System.IO.Path.Combine(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + gZoneX_WallpanelY.configurations.slaveFolderName), true);
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to remove the slave folder. Error was: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
            }

            //SET LOCAL PROPERTY VALUES TO EMPTY ...
            gZoneX_WallpanelY.properties.model = "";
            gZoneX_WallpanelY.properties.serial = "";
            gZoneX_WallpanelY.configurations.slaveFolderName = "";

            //REFRESH FORM VALUES ...
            UpdateFormValues();
        }

        /// <summary>
        /// Follows the unpair path of button_Delete_Click, with two differences. It runs for any
        /// non-empty app value. The folder delete shares a try with the console command, so a
        /// failed folder delete skips the console delete and jumps to the alert. The entry is
        /// blanked afterwards in either case. An empty app value does nothing beyond clearing the
        /// dirty flag.
        /// </summary>
        private void Button_Unpair_Click(object sender, RoutedEventArgs e)
        {

            ((MainWindow)Application.Current.MainWindow).Helper_ClearWallpanelXDirtyFlag(WallpanelZoneXEnum);

            if (wallpanelsSubWindow != null && wallpanelsSubWindow.IsLoaded == true)
            {
                wallpanelsSubWindow.Activate();
                MainWindowHelper.Helper_AnimateWindowVibrate(wallpanelsSubWindow);
            }
            else
            {
                if (gZoneX_WallpanelY.properties.app != System.String.Empty)
                {
                    if (MainWindowHelper.Helper_Popup_ShowPromptMessage(
                                            "This will unpair and remove the paired device and its configuration." +
                                                    "\nDo you want to continue?",
                                            "Delete Device",
                                            PromptPopupWindowButtonEnum.YesNo))
                    {
                        //DELETE SLAVE FOLDER ...
                        try
                        {
                            Directory.Delete(System.IO.Path.Combine(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + gZoneX_WallpanelY.configurations.slaveFolderName), true);

                            // Same guard as in button_Delete_Click: only serials without "XXX",
                            // outside offline mode, get the console delete.
                            if (gZoneX_WallpanelY.properties.serial != "" && 
                                gZoneX_WallpanelY.properties.serial.Contains("XXX") == false &&
                                ((MainWindow)Application.Current.MainWindow).OfflineModeFlag == false)
                            {
                                ((MainWindow)Application.Current.MainWindow).ProgressIndefiniteStart("Removing wallpanel from system...");

                                string val = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave delete " + gZoneX_WallpanelY.configurations.slaveFolderName);
                                if (val == string.Empty)
                                {
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to delete device from the system.\nPlease ensure to do retrieve all configuration and perform unpair again.", "Error", PromptAlertWindowButtonEnum.OK);
                                }

                                ((MainWindow)Application.Current.MainWindow).ProgressIndefiniteStop();
                            }
                        }
                        catch (Exception ex)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to remove the slave. Error was: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                        }

                        //SET LOCAL PROPERTY VALUES TO EMPTY ...
                        gZoneX_WallpanelY.properties.model = "";
                        // Blanking after the try keeps the slot empty even when deletion failed.
                        gZoneX_WallpanelY.properties.serial = "";
                        gZoneX_WallpanelY.configurations.slaveFolderName = "";

                        //REFRESH FORM VALUES ...
                        UpdateFormValues();
                    }
                }
            }
        }



        /// <summary>
        /// Creates a WP10 entry for this slot with no device behind it. The slave folder generated
        /// for the model must exist before the properties are read from it. The serial is written
        /// after that read because the read replaces the whole properties object. The "XXX" in the
        /// resulting serial hides the serial, firmware, status and unpair controls in
        /// Helper_UpdateUI, and keeps delete from sending a console command.
        /// </summary>
        private void Button_AddWP10_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;

            gZoneX_WallpanelY.properties.model = "WP10";

            string slaveFolderName;
            // ToString gives the enum member name, so slot A1 yields "EJAXXXA1" and later serial
            // "NSNN1234EJAXXXA1". Re-adding the same model to a slot reuses that folder name.
            slaveFolderName = "EJAXXX" + WallpanelZoneXEnum.ToString();

            Helper_WallpanelHandler.Helper_GenerateDefaultSlaveFolder(RemoteControlEnumType.WP10, slaveFolderName, WallpanelZoneXEnum);
            gZoneX_WallpanelY.configurations.slaveFolderName = slaveFolderName;

            // Everything on the earlier properties object is replaced by what the helper reads
            // from the new folder.
            gZoneX_WallpanelY.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(slaveFolderName);
            gZoneX_WallpanelY.properties.serial = "NSNN1234" + slaveFolderName;
            // Reset so the new entry, whose serial contains "XXX", does not get the incompatible
            // cover.
            flag_EnableIncompatibleCover = false;

            // Marks the slot dirty on the main window because its entry changed.
            mainWindow.Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum);

            //REFRESH FORM VALUES ...
            UpdateFormValues();
        }

        /// <summary>
        /// Same steps as Button_AddWP10_Click with model WP4R and folder prefix "EHAXXX", for
        /// example "EHAXXXB2" in slot B2.
        /// </summary>
        private void Button_AddWP4R_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;

            gZoneX_WallpanelY.properties.model = "WP4R";

            string slaveFolderName;
            slaveFolderName = "EHAXXX" + WallpanelZoneXEnum.ToString();

            Helper_WallpanelHandler.Helper_GenerateDefaultSlaveFolder(RemoteControlEnumType.WP4R, slaveFolderName, WallpanelZoneXEnum);
            gZoneX_WallpanelY.configurations.slaveFolderName = slaveFolderName;

            gZoneX_WallpanelY.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(slaveFolderName);
            gZoneX_WallpanelY.properties.serial = "NSNN1234" + slaveFolderName;
            flag_EnableIncompatibleCover = false;

            mainWindow.Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum);

            //REFRESH FORM VALUES ...
            UpdateFormValues();
        }

        /// <summary>
        /// Same steps as Button_AddWP10_Click with model WPVOL and folder prefix "FMAXXX".
        /// </summary>
        private void Button_AddWPVOL_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;

            gZoneX_WallpanelY.properties.model = "WPVOL";

            string slaveFolderName;
            slaveFolderName = "FMAXXX" + WallpanelZoneXEnum.ToString();

            Helper_WallpanelHandler.Helper_GenerateDefaultSlaveFolder(RemoteControlEnumType.WPVOL, slaveFolderName, WallpanelZoneXEnum);
            gZoneX_WallpanelY.configurations.slaveFolderName = slaveFolderName;

            gZoneX_WallpanelY.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(slaveFolderName);
            gZoneX_WallpanelY.properties.serial = "NSNN1234" + slaveFolderName;
            flag_EnableIncompatibleCover = false;

            mainWindow.Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum);

            //REFRESH FORM VALUES ...
            UpdateFormValues();
        }

        /// <summary>
        /// Same steps as Button_AddWP10_Click with model WPBT and folder prefix "EWAXXX".
        /// </summary>
        private void Button_AddWPBT_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;

            gZoneX_WallpanelY.properties.model = "WPBT";

            string slaveFolderName;
            slaveFolderName = "EWAXXX" + WallpanelZoneXEnum.ToString();

            Helper_WallpanelHandler.Helper_GenerateDefaultSlaveFolder(RemoteControlEnumType.WPBT, slaveFolderName, WallpanelZoneXEnum);
            gZoneX_WallpanelY.configurations.slaveFolderName = slaveFolderName;

            gZoneX_WallpanelY.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(slaveFolderName);
            gZoneX_WallpanelY.properties.serial = "NSNN1234" + slaveFolderName;
            flag_EnableIncompatibleCover = false;

            mainWindow.Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum);

            //REFRESH FORM VALUES ...
            UpdateFormValues();
        }

        /// <summary>
        /// Performs the same steps as Button_AddWPBT_Click and writes the same "EWAXXX" folder for
        /// the slot.
        /// </summary>
        private void Button_AddWPBT2_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;

            gZoneX_WallpanelY.properties.model = "WPBT";

            string slaveFolderName;
            slaveFolderName = "EWAXXX" + WallpanelZoneXEnum.ToString();

            Helper_WallpanelHandler.Helper_GenerateDefaultSlaveFolder(RemoteControlEnumType.WPBT, slaveFolderName, WallpanelZoneXEnum);
            gZoneX_WallpanelY.configurations.slaveFolderName = slaveFolderName;

            gZoneX_WallpanelY.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(slaveFolderName);
            gZoneX_WallpanelY.properties.serial = "NSNN1234" + slaveFolderName;
            flag_EnableIncompatibleCover = false;

            mainWindow.Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum);

            //REFRESH FORM VALUES ...
            UpdateFormValues();
        }

        /// <summary>
        /// Performs the same steps as Button_AddWPBT_EU_Click and writes the same "GNAXXX" folder
        /// for the slot.
        /// </summary>
        private void Button_AddWPBT2_EU_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;

            gZoneX_WallpanelY.properties.model = "WPBT_EU";

            string slaveFolderName;
            slaveFolderName = "GNAXXX" + WallpanelZoneXEnum.ToString();

            Helper_WallpanelHandler.Helper_GenerateDefaultSlaveFolder(RemoteControlEnumType.WPBT_EU, slaveFolderName, WallpanelZoneXEnum);
            gZoneX_WallpanelY.configurations.slaveFolderName = slaveFolderName;

            gZoneX_WallpanelY.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(slaveFolderName);
            gZoneX_WallpanelY.properties.serial = "NSNN1234" + slaveFolderName;
            flag_EnableIncompatibleCover = false;

            mainWindow.Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum);

            //REFRESH FORM VALUES ...
            UpdateFormValues();
        }


        /// <summary>
        /// Same steps as Button_AddWP10_Click with model Z624PS and prefix "GCAXXX".
        /// Helper_UpdateUI then hides the configure button for this model, and
        /// button_Configure_Click returns early.
        /// </summary>
        private void Button_AddZ624PS_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;

            gZoneX_WallpanelY.properties.model = "Z624PS";

            string slaveFolderName;
            slaveFolderName = "GCAXXX" + WallpanelZoneXEnum.ToString();

            Helper_WallpanelHandler.Helper_GenerateDefaultSlaveFolder(RemoteControlEnumType.Z624PS, slaveFolderName, WallpanelZoneXEnum);
            gZoneX_WallpanelY.configurations.slaveFolderName = slaveFolderName;

            gZoneX_WallpanelY.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(slaveFolderName);
            gZoneX_WallpanelY.properties.serial = "NSNN1234" + slaveFolderName;
            flag_EnableIncompatibleCover = false;

            mainWindow.Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum);

            //REFRESH FORM VALUES ...
            UpdateFormValues();
        }

        /// <summary>
        /// Same steps as Button_AddWP10_Click with model WP4S and prefix "GTAXXX".
        /// </summary>
        private void Button_AddWP4S_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;

            gZoneX_WallpanelY.properties.model = "WP4S";

            string slaveFolderName;
            slaveFolderName = "GTAXXX" + WallpanelZoneXEnum.ToString();

            Helper_WallpanelHandler.Helper_GenerateDefaultSlaveFolder(RemoteControlEnumType.WP4S, slaveFolderName, WallpanelZoneXEnum);
            gZoneX_WallpanelY.configurations.slaveFolderName = slaveFolderName;

            gZoneX_WallpanelY.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(slaveFolderName);
            gZoneX_WallpanelY.properties.serial = "NSNN1234" + slaveFolderName;
            flag_EnableIncompatibleCover = false;

            mainWindow.Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum);

            //REFRESH FORM VALUES ...
            UpdateFormValues();
        }

        /// <summary>
        /// Same steps as Button_AddWP10_Click with model WP4S_EU and prefix "GRAXXX"; the card then
        /// shows the model as "WP4S-EU".
        /// </summary>
        private void Button_AddWP4S_EU_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;

            gZoneX_WallpanelY.properties.model = "WP4S_EU";

            string slaveFolderName;
            slaveFolderName = "GRAXXX" + WallpanelZoneXEnum.ToString();

            Helper_WallpanelHandler.Helper_GenerateDefaultSlaveFolder(RemoteControlEnumType.WP4S_EU, slaveFolderName, WallpanelZoneXEnum);
            gZoneX_WallpanelY.configurations.slaveFolderName = slaveFolderName;

            gZoneX_WallpanelY.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(slaveFolderName);
            gZoneX_WallpanelY.properties.serial = "NSNN1234" + slaveFolderName;
            flag_EnableIncompatibleCover = false;

            mainWindow.Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum);

            //REFRESH FORM VALUES ...
            UpdateFormValues();
        }

        /// <summary>
        /// Same steps as Button_AddWP10_Click with model WP4M and prefix "HBAXXX".
        /// </summary>
        private void Button_AddWP4M_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;

            gZoneX_WallpanelY.properties.model = "WP4M";

            string slaveFolderName;
            slaveFolderName = "HBAXXX" + WallpanelZoneXEnum.ToString();

            Helper_WallpanelHandler.Helper_GenerateDefaultSlaveFolder(RemoteControlEnumType.WP4M, slaveFolderName, WallpanelZoneXEnum);
            gZoneX_WallpanelY.configurations.slaveFolderName = slaveFolderName;

            gZoneX_WallpanelY.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(slaveFolderName);
            gZoneX_WallpanelY.properties.serial = "NSNN1234" + slaveFolderName;
            flag_EnableIncompatibleCover = false;

            mainWindow.Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum);

            //REFRESH FORM VALUES ...
            UpdateFormValues();
        }

        /// <summary>
        /// Same steps as Button_AddWP10_Click with model WP4M_EU and prefix "HDAXXX".
        /// </summary>
        private void Button_AddWP4M_EU_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;

            gZoneX_WallpanelY.properties.model = "WP4M_EU";

            string slaveFolderName;
            slaveFolderName = "HDAXXX" + WallpanelZoneXEnum.ToString();

            Helper_WallpanelHandler.Helper_GenerateDefaultSlaveFolder(RemoteControlEnumType.WP4M_EU, slaveFolderName, WallpanelZoneXEnum);
            gZoneX_WallpanelY.configurations.slaveFolderName = slaveFolderName;

            gZoneX_WallpanelY.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(slaveFolderName);
            gZoneX_WallpanelY.properties.serial = "NSNN1234" + slaveFolderName;
            flag_EnableIncompatibleCover = false;

            mainWindow.Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum);

            //REFRESH FORM VALUES ...
            UpdateFormValues();

        }

        /// <summary>
        /// Same steps as Button_AddWP10_Click with model WP4R_EU and prefix "GJAXXX".
        /// </summary>
        private void Button_AddWP4R_EU_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;

            gZoneX_WallpanelY.properties.model = "WP4R_EU";

            string slaveFolderName;
            slaveFolderName = "GJAXXX" + WallpanelZoneXEnum.ToString();

            Helper_WallpanelHandler.Helper_GenerateDefaultSlaveFolder(RemoteControlEnumType.WP4R_EU, slaveFolderName, WallpanelZoneXEnum);
            gZoneX_WallpanelY.configurations.slaveFolderName = slaveFolderName;

            gZoneX_WallpanelY.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(slaveFolderName);
            gZoneX_WallpanelY.properties.serial = "NSNN1234" + slaveFolderName;
            flag_EnableIncompatibleCover = false;

            mainWindow.Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum);

            //REFRESH FORM VALUES ...
            UpdateFormValues();
        }

        /// <summary>
        /// Same steps as Button_AddWP10_Click with model WPVOL_EU and prefix "GLAXXX".
        /// </summary>
        private void Button_AddWPVOL_EU_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;

            gZoneX_WallpanelY.properties.model = "WPVOL_EU";

            string slaveFolderName;
            slaveFolderName = "GLAXXX" + WallpanelZoneXEnum.ToString();

            Helper_WallpanelHandler.Helper_GenerateDefaultSlaveFolder(RemoteControlEnumType.WPVOL_EU, slaveFolderName, WallpanelZoneXEnum);
            gZoneX_WallpanelY.configurations.slaveFolderName = slaveFolderName;

            gZoneX_WallpanelY.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(slaveFolderName);
            gZoneX_WallpanelY.properties.serial = "NSNN1234" + slaveFolderName;
            flag_EnableIncompatibleCover = false;

            mainWindow.Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum);

            //REFRESH FORM VALUES ...
            UpdateFormValues();
        }

        /// <summary>
        /// Same steps as Button_AddWP10_Click with model WPBT_EU and prefix "GNAXXX".
        /// </summary>
        private void Button_AddWPBT_EU_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;

            gZoneX_WallpanelY.properties.model = "WPBT_EU";

            string slaveFolderName;
            slaveFolderName = "GNAXXX" + WallpanelZoneXEnum.ToString();

            Helper_WallpanelHandler.Helper_GenerateDefaultSlaveFolder(RemoteControlEnumType.WPBT_EU, slaveFolderName, WallpanelZoneXEnum);
            gZoneX_WallpanelY.configurations.slaveFolderName = slaveFolderName;

            gZoneX_WallpanelY.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(slaveFolderName);
            gZoneX_WallpanelY.properties.serial = "NSNN1234" + slaveFolderName;
            flag_EnableIncompatibleCover = false;

            mainWindow.Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum);

            //REFRESH FORM VALUES ...
            UpdateFormValues();
        }


        /// <summary>
        /// Handles the closing connect window. It takes the zone that window reports, and when an
        /// entry was chosen (index above -1) refreshes the card through Helper_AssignWallpanel.
        /// </summary>
        private void WallpanelsConnectSubWindow_Closing(object sender, EventArgs e)
        {
            WallpanelsConnectWindow subWindow = sender as WallpanelsConnectWindow;

            //Update the Zone on main UI
            WallpanelZoneXEnum = subWindow.wallpanelZoneXEnum;

            int selectedIndex = subWindow.selectedDiscoveredWallpanelIndex;
            if (selectedIndex > -1)
            {
                Helper_AssignWallpanel(selectedIndex);
            }
        }

        /// <summary>
        /// Rebuilds the card from the bound entry. It rebinds from Tag, maps the model name to
        /// ActiveRemoteControlType and starts in the linked view. Z624PS keeps that view with the
        /// configure button hidden. Any other unrecognised model, including the empty model left
        /// after a delete, switches to an add page chosen by slot number and returns before the
        /// device labels are filled. Any exception is logged and shown as an alert.
        /// </summary>
        public void Helper_UpdateUI()
        {
            try
            {
                UserControl_Loaded(null, null);

                // A null model makes ToUpper throw, which the catch turns into an alert.
                string model = gZoneX_WallpanelY.properties.model;
                // The comparison uses the upper-cased model, so "wp4r_eu" also maps to WP4R_EU.
                if (model.ToUpper() == "WP10")
                {
                    ActiveRemoteControlType = RemoteControlEnumType.WP10;
                }
                else if (model.ToUpper() == "WP4R")
                {
                    ActiveRemoteControlType = RemoteControlEnumType.WP4R;
                }
                else if (model.ToUpper() == "WPVOL")
                {
                    ActiveRemoteControlType = RemoteControlEnumType.WPVOL;
                }
                else if (model.ToUpper() == "WPBT")
                {
                    ActiveRemoteControlType = RemoteControlEnumType.WPBT;
                }
                else if (model.ToUpper() == "WP4S")
                {
                    ActiveRemoteControlType = RemoteControlEnumType.WP4S;
                }
                else if (model.ToUpper() == "WP4S_EU")
                {
                    ActiveRemoteControlType = RemoteControlEnumType.WP4S_EU;
                }
                else if (model.ToUpper() == "WP4M")
                {
                    ActiveRemoteControlType = RemoteControlEnumType.WP4M;
                }
                else if (model.ToUpper() == "WP4M_EU")
                {
                    ActiveRemoteControlType = RemoteControlEnumType.WP4M_EU;
                }
                else if (model.ToUpper() == "WP4R_EU")
                {
                    ActiveRemoteControlType = RemoteControlEnumType.WP4R_EU;
                }
                else if (model.ToUpper() == "WPVOL_EU")
                {
                    ActiveRemoteControlType = RemoteControlEnumType.WPVOL_EU;
                }
                else if (model.ToUpper() == "WPBT_EU")
                {
                    ActiveRemoteControlType = RemoteControlEnumType.WPBT_EU;
                }
                else if (model.ToUpper() == "Z624PS")
                {
                    ActiveRemoteControlType = RemoteControlEnumType.Z624PS;
                }
                else
                {
                    ActiveRemoteControlType = RemoteControlEnumType.None;
                }


                // The linked view is the default; the branch below overrides it for slots with no
                // recognised model.
                Helper_SetViewMode(WallpanelPairedMode.LINKED_WPXX);


                //Show Configure Button 
                button_Configure.Visibility = Visibility.Visible;
                //Hide configure button for Z624PS, show the add page for unknown models
                if (ActiveRemoteControlType != RemoteControlEnumType.WP10 &&
                    ActiveRemoteControlType != RemoteControlEnumType.WP4R && 
                    ActiveRemoteControlType != RemoteControlEnumType.WPVOL && 
                    ActiveRemoteControlType != RemoteControlEnumType.WPBT && 
                    ActiveRemoteControlType != RemoteControlEnumType.WP4S && 
                    ActiveRemoteControlType != RemoteControlEnumType.WP4S_EU && 
                    ActiveRemoteControlType != RemoteControlEnumType.WP4M && 
                    ActiveRemoteControlType != RemoteControlEnumType.WP4M_EU && 
                    ActiveRemoteControlType != RemoteControlEnumType.WP4R_EU && 
                    ActiveRemoteControlType != RemoteControlEnumType.WPVOL_EU &&
                    ActiveRemoteControlType != RemoteControlEnumType.WPBT_EU)
                {
                    // Z624PS entries keep the linked view but cannot be configured from this card.
                    if (ActiveRemoteControlType == RemoteControlEnumType.Z624PS)
                    {
                        button_Configure.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        // Slot 3 of any zone offers WPBT, WPBT_EU and Z624PS, slot 4 offers WPBT
                        // and WPBT_EU, and slots 1 and 2 get the first add page. For example, an
                        // empty D3 shows grid_AddDeviceType3.
                        if (WallpanelZoneXEnum == WallpanelZoneXEnum.A3 || 
                            WallpanelZoneXEnum == WallpanelZoneXEnum.B3 || 
                            WallpanelZoneXEnum == WallpanelZoneXEnum.C3 || 
                            WallpanelZoneXEnum == WallpanelZoneXEnum.D3)
                        {
                            Helper_SetViewMode(WallpanelPairedMode.ADD_WPBT_WPBT_EU_Z624PS);
                        }
                        else if (WallpanelZoneXEnum == WallpanelZoneXEnum.A4 || 
                            WallpanelZoneXEnum == WallpanelZoneXEnum.B4 || 
                            WallpanelZoneXEnum == WallpanelZoneXEnum.C4 || 
                            WallpanelZoneXEnum == WallpanelZoneXEnum.D4)
                        {
                            Helper_SetViewMode(WallpanelPairedMode.ADD_WPBT_WPBT_EU);
                        }
                        else
                        {
                            Helper_SetViewMode(WallpanelPairedMode.ADD_WP10_WP4R_WPVOL_WP4S_WP4S_EU_WP4R_EU_WPVOL_EU);
                        }

                        //OVER-RIDE THE ADD WALLPANEL PAGE AND FORCE IT TO FW PAIRED MODE (WE HAVE NO VALID WALLPANEL)
                        if (gZoneX_WallpanelY_fwUnassigned.properties.serial != "")
                        {
                            // A pending detected device takes precedence over any add page.
                            Helper_SetViewMode(WallpanelPairedMode.FWPAIRED_UIUNASSIGNEDMODE);
                        }

                        // Returning here leaves the linked-view labels as they were.
                        return;
                    }
                }

                // Underscores become hyphens for display, so "WPVOL_EU" shows as "WPVOL-EU".
                label_Model.Content = gZoneX_WallpanelY.properties.model.Replace("_", "-"); 
                label_SerialNumber.Content = gZoneX_WallpanelY.properties.serial;
                label_FirmwareVersion.Content = gZoneX_WallpanelY.properties.app;

                // The toggle starts unchecked on each rebuild; the next status tick sets it from
                // the reported identify mode.
                toggle_IdentifyMode.IsChecked = false;
                // Identify can be toggled only while the entry reports online.
                toggle_IdentifyMode.IsEnabled = (gZoneX_WallpanelY.properties.onlinestatus == true) ? true : false;


                label_OnlineStatus.Content = (gZoneX_WallpanelY.properties.onlinestatus == true) ? "ONLINE" : "OFFLINE";
                label_OnlineStatus.Foreground = (gZoneX_WallpanelY.properties.onlinestatus == true) ? Brushes.Green : Brushes.Red;

                // Entries created by the add handlers carry "XXX" in their serial, so the
                // device-only fields and the unpair button are hidden for them.
                if (gZoneX_WallpanelY.properties.serial.Contains("XXX") == true)
                {
                    label_SerialNumber.Visibility = Visibility.Hidden;
                    label_FirmwareVersion.Visibility = Visibility.Hidden;

                    toggle_IdentifyMode.Visibility = Visibility.Hidden;
                    label_OnlineStatus.Visibility = Visibility.Hidden;

                    button_Unpair.Visibility = Visibility.Hidden;
                }
                else
                {
                    label_SerialNumber.Visibility = Visibility.Visible;
                    label_FirmwareVersion.Visibility = Visibility.Visible;

                    toggle_IdentifyMode.Visibility = Visibility.Visible;
                    label_OnlineStatus.Visibility = Visibility.Visible;

                    button_Unpair.Visibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                // The card may be left partly updated when this runs.
                Console.WriteLine("Helper_PopulateUI ERR: " + ex.Message.ToString());
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Helper_PopulateUI ERR: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
            }
        }

        /// <summary>
        /// The index is not used; the card is simply rebuilt from the bound entry.
        /// </summary>
        private void Helper_AssignWallpanel(int selectedDiscoveredWallpanelIndex)
        {
            Helper_UpdateUI();
        }

        /// <summary>
        /// Serves both Checked and Unchecked, since finally re-attaches it to both. It detaches
        /// itself first so that setting IsChecked inside the handler does not re-enter it. It stops
        /// the main window's updater while the console command runs and restarts it afterwards
        /// unless offline mode is on. When the status label is not ONLINE, the toggle is forced off
        /// and only the stored identify mode is cleared.
        /// </summary>
        private void toggle_IdentifyMode_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Console.WriteLine("toggle_IdentifyMode_Checked: " + toggle_IdentifyMode.IsChecked.ToString());
                toggle_IdentifyMode.Checked -= toggle_IdentifyMode_Checked;
                toggle_IdentifyMode.Unchecked -= toggle_IdentifyMode_Checked;

                ((MainWindow)Application.Current.MainWindow).StopUpdater();
                // With the handler detached, forcing the toggle off here does not re-enter it.
                if (label_OnlineStatus.Content.ToString() == "OFFLINE")
                {
                    toggle_IdentifyMode.IsChecked = false;
                }
                if (label_OnlineStatus.Content.ToString() == "ONLINE")
                {
                    // The stored identify mode is set before the command is sent. An empty reply
                    // counts as failure and flips the toggle back without sending again.
                    if (toggle_IdentifyMode.IsChecked == true)
                    {
                        gZoneX_WallpanelY.properties.identifymode = true;
                        // The command names the slot by its slave folder, followed by "on" or
                        // "off".
                        if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console_NoErrorReporting("identify " + gZoneX_WallpanelY.configurations.slaveFolderName + " on") == string.Empty)
                        {
                            toggle_IdentifyMode.IsChecked = false;
                            if (!((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
                            {
                                ((MainWindow)Application.Current.MainWindow).StartUpdater();
                            }
                            // The return still runs finally, so the handler is re-attached.
                            return;
                        }
                    }
                    else
                    {
                        gZoneX_WallpanelY.properties.identifymode = false;
                        if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console_NoErrorReporting("identify " + gZoneX_WallpanelY.configurations.slaveFolderName + " off") == string.Empty)
                        {
                            toggle_IdentifyMode.IsChecked = true;
                            if (!((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
                            {
                                ((MainWindow)Application.Current.MainWindow).StartUpdater();
                            }
                            return;
                        }
                    }
                }
                else
                {
                    // When not online, the stored mode is cleared without sending anything.
                    gZoneX_WallpanelY.properties.identifymode = false;
                }
                if (!((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
                {
                    ((MainWindow)Application.Current.MainWindow).StartUpdater();
                }
            }
            catch
            {
            }
            finally
            {
                // Re-attaching in finally restores the event wiring even after an exception or an
                // early return.
                toggle_IdentifyMode.Checked += toggle_IdentifyMode_Checked;
                toggle_IdentifyMode.Unchecked += toggle_IdentifyMode_Checked;

            }
        }



        /// <summary>
        /// Adopts a device detected for this slot. It requires the main window to be out of offline
        /// mode and downloads that device's configuration into its slave folder. It then points
        /// this slot at the folder, reloads the properties from it, copies the detected serial and
        /// discards the detection before refreshing.
        /// </summary>
        private void Button_Retrieve_FWUnassignedMode_Click(object sender, RoutedEventArgs e)
        {
            // Offline mode stops the retrieval before any download.
            if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag == true)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Please connect to BRINOBEX to configure this wallpanel.", "Device is not connected", PromptAlertWindowButtonEnum.OK);
                return;
            }

            string returnError = Helper_WallpanelHandler.Helper_DownloadSlaveXConfigFromDevice(gZoneX_WallpanelY_fwUnassigned.configurations.slaveFolderName, false,true);
            // A non-empty string from the download is an error message, and the slot is left
            // unchanged.
            if (returnError != string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to retrieve configuration. Please set it up manually from the UI. Error was: " + returnError.ToString(), "Failed", PromptAlertWindowButtonEnum.OK);
                return;
            }
            // The slot takes over the detected device's folder name before its properties are
            // reloaded from that folder.
            gZoneX_WallpanelY.configurations.slaveFolderName = gZoneX_WallpanelY_fwUnassigned.configurations.slaveFolderName;

            gZoneX_WallpanelY.properties = Helper_WallpanelHandler.Helper_GetWallpanelXPropertiesFromSlaveFolder(gZoneX_WallpanelY_fwUnassigned.configurations.slaveFolderName);
            // The serial is copied after the reload because the reload replaces the whole
            // properties object.
            gZoneX_WallpanelY.properties.serial = gZoneX_WallpanelY_fwUnassigned.properties.serial;
            // A fresh instance drops the detected device's data, which Helper_UpdateUI consults
            // when choosing the FW-unassigned page.
            gZoneX_WallpanelY_fwUnassigned = new RepoConfig.ZoneX_WallpanelY();

            UpdateFormValues();
        }

    }
}
