/*
 * Shows the update status of one wallpanel slot, A1 through D4. On load the markup Tag picks the
 * slot. UpdateFormValues then turns that slot into a zone label and copies the model and serial
 * from gZoneX_WallpanelY, so it gives the right zone only after Loaded has run. Helper_SetStatus
 * shows exactly one of seven status grids, and the control starts with Waiting visible. A
 * one-second DispatcherTimer runs while the control is loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using static PelteNia.Repository.RepoConfig;
using static PelteNia.MainWindow;

namespace PelteNia.Usercontrols {
    /// <summary>
    /// Interaction logic for WallpanelUpdateStatusUserControl.xaml
    /// </summary>
    public partial class WallpanelUpdateStatusUserControl : UserControl {
        /// <summary>
        /// Ticks on the UI thread every second into UpdateWindow. It is started in the constructor
        /// and again on Loaded, and stopped on Unloaded, so it pauses while the control is out of
        /// the visual tree and resumes when the control returns.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer updateStatusTimer;
        public ZoneX_WallpanelY gZoneX_WallpanelY = new ZoneX_WallpanelY();
        /// <summary>
        /// Holds the slot of this tile. It stays ZZ until UserControl_Loaded reads Tag, and it is
        /// also set to ZZ for any unrecognised Tag.
        /// </summary>
        public WallpanelZoneXEnum WallpanelZoneXEnum = WallpanelZoneXEnum.ZZ;
        /// <summary>
        /// The default WAITING matches the grid shown by the constructor. Helper_SetStatus does not
        /// write this field.
        /// </summary>
        public WallpanelUpdateStatusEnum wallpanelUpdateStatus = WallpanelUpdateStatusEnum.WAITING;

        public WallpanelUpdateStatusUserControl() {
            InitializeComponent();
            updateStatusTimer = new System.Windows.Threading.DispatcherTimer();
            updateStatusTimer.Interval = TimeSpan.FromSeconds(1);
            updateStatusTimer.Tick += new EventHandler(UpdateWindow);
            updateStatusTimer.Start();
            Loaded += (s, e) => updateStatusTimer.Start();
            Unloaded += (s, e) => updateStatusTimer.Stop();
            // Puts the tile in its initial state, with only the Waiting grid visible.
            Helper_ResetStatusToWaiting();
        }

        private void UpdateWindow(object sender, EventArgs e) {
        }

        public void UpdateFormValues() {
            // Each letter's four slots map to one zone name. Everything else, D1 to D4 and also
            // ZZ, falls through to Zone D, so calling this before Loaded or with an unknown Tag
            // labels the tile Zone D.
            if (WallpanelZoneXEnum == WallpanelZoneXEnum.A1 ||
                WallpanelZoneXEnum == WallpanelZoneXEnum.A2 ||
                WallpanelZoneXEnum == WallpanelZoneXEnum.A3 ||
                WallpanelZoneXEnum == WallpanelZoneXEnum.A4) {
                label_ZoneName.Content = "Zone A";
            }
            else if (WallpanelZoneXEnum == WallpanelZoneXEnum.B1 ||
                WallpanelZoneXEnum == WallpanelZoneXEnum.B2 ||
                WallpanelZoneXEnum == WallpanelZoneXEnum.B3 ||
                WallpanelZoneXEnum == WallpanelZoneXEnum.B4) {
                label_ZoneName.Content = "Zone B";
            }
            else if (WallpanelZoneXEnum == WallpanelZoneXEnum.C1 ||
                WallpanelZoneXEnum == WallpanelZoneXEnum.C2 ||
                WallpanelZoneXEnum == WallpanelZoneXEnum.C3 ||
                WallpanelZoneXEnum == WallpanelZoneXEnum.C4) {
                label_ZoneName.Content = "Zone C";
            }
            else {
                label_ZoneName.Content = "Zone D";
            }
            // Underscores in the model's enum name become hyphens for display, so a name X_Y reads
            // as X-Y.
            label_WallpanelModel_X.Content = gZoneX_WallpanelY.properties.model.ToString().Replace("_", "-");
            label_SerialNumber_X.Content = gZoneX_WallpanelY.properties.serial;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e) {
            // Tag must be set in markup to one of the sixteen slot strings. Matching is exact and
            // case-sensitive, so "a1" yields ZZ.
            switch (Tag.ToString()) {
                case "A1":
                    WallpanelZoneXEnum = WallpanelZoneXEnum.A1;
                    break;
                case "A2":
                    WallpanelZoneXEnum = WallpanelZoneXEnum.A2;
                    break;
                case "A3":
                    WallpanelZoneXEnum = WallpanelZoneXEnum.A3;
                    break;
                case "A4":
                    WallpanelZoneXEnum = WallpanelZoneXEnum.A4;
                    break;
                case "B1":
                    WallpanelZoneXEnum = WallpanelZoneXEnum.B1;
                    break;
                case "B2":
                    WallpanelZoneXEnum = WallpanelZoneXEnum.B2;
                    break;
                case "B3":
                    WallpanelZoneXEnum = WallpanelZoneXEnum.B3;
                    break;
                case "B4":
                    WallpanelZoneXEnum = WallpanelZoneXEnum.B4;
                    break;
                case "C1":
                    WallpanelZoneXEnum = WallpanelZoneXEnum.C1;
                    break;
                case "C2":
                    WallpanelZoneXEnum = WallpanelZoneXEnum.C2;
                    break;
                case "C3":
                    WallpanelZoneXEnum = WallpanelZoneXEnum.C3;
                    break;
                case "C4":
                    WallpanelZoneXEnum = WallpanelZoneXEnum.C4;
                    break;
                case "D1":
                    WallpanelZoneXEnum = WallpanelZoneXEnum.D1;
                    break;
                case "D2":
                    WallpanelZoneXEnum = WallpanelZoneXEnum.D2;
                    break;
                case "D3":
                    WallpanelZoneXEnum = WallpanelZoneXEnum.D3;
                    break;
                case "D4":
                    WallpanelZoneXEnum = WallpanelZoneXEnum.D4;
                    break;
                default:
                    WallpanelZoneXEnum = WallpanelZoneXEnum.ZZ;
                    break;
            }
        }

        /// <summary>
        /// Hiding every grid first keeps exactly one status visible. An unlisted enum value shows
        /// the None grid.
        /// </summary>
        public void Helper_SetStatus(WallpanelUpdateStatusEnum wallpanelUpdateStatusEnum) {
            Helper_HideAllStatus();
            switch (wallpanelUpdateStatusEnum) {
                case WallpanelUpdateStatusEnum.NONE:
                    grid_X_None.Visibility = Visibility.Visible;
                    break;
                case WallpanelUpdateStatusEnum.WAITING:
                    grid_X_Waiting.Visibility = Visibility.Visible;
                    break;
                case WallpanelUpdateStatusEnum.UPDATING:
                    grid_X_Updating.Visibility = Visibility.Visible;
                    break;
                case WallpanelUpdateStatusEnum.FAILED:
                    grid_X_FailedToUpdate.Visibility = Visibility.Visible;
                    break;
                case WallpanelUpdateStatusEnum.SUCCESSFUL:
                    grid_X_Successful.Visibility = Visibility.Visible;
                    break;
                case WallpanelUpdateStatusEnum.OFFLINE:
                    grid_X_FailedWallpanelOffline.Visibility = Visibility.Visible;
                    break;
                case WallpanelUpdateStatusEnum.NOUPDATEREQUIRED:
                    grid_X_NoUpdateRequired.Visibility = Visibility.Visible;
                    break;
                default:
                    grid_X_None.Visibility = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// Reaches the same end state as Helper_SetStatus(WAITING) by setting each grid directly.
        /// The constructor uses it.
        /// </summary>
        private void Helper_ResetStatusToWaiting() {
            grid_X_None.Visibility = Visibility.Hidden;
            grid_X_Successful.Visibility = Visibility.Hidden;
            grid_X_NoUpdateRequired.Visibility = Visibility.Hidden;
            grid_X_FailedToUpdate.Visibility = Visibility.Hidden;
            grid_X_FailedWallpanelOffline.Visibility = Visibility.Hidden;
            grid_X_Waiting.Visibility = Visibility.Visible;
            grid_X_Updating.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// This must cover all seven status grids. A grid left out here would stay visible
        /// alongside whichever status Helper_SetStatus shows next.
        /// </summary>
        private void Helper_HideAllStatus() {
            grid_X_None.Visibility = Visibility.Hidden;
            grid_X_Successful.Visibility = Visibility.Hidden;
            grid_X_NoUpdateRequired.Visibility = Visibility.Hidden;
            grid_X_FailedToUpdate.Visibility = Visibility.Hidden;
            grid_X_FailedWallpanelOffline.Visibility = Visibility.Hidden;
            grid_X_Waiting.Visibility = Visibility.Hidden;
            grid_X_Updating.Visibility = Visibility.Hidden;
        }
    }
}
