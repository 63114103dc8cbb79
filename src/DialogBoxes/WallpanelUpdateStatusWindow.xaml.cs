/*
 * Shows the progress of a wallpanel update in a 4×4 grid of status controls, one for each zone A–D
 * and wallpanel 1–4. A caller first runs InitialiseWallpanelStatusUpdateControls with the UI and
 * firmware zone sets. That tags each control, binds it to its UI record, marks it WAITING and
 * collapses slots with no configured serial, then can fill free slots from firmware records before
 * refreshing every control. During the update, callers change single controls through the
 * UpdateStatusAs… methods using a flat index 0–15, and can lock the exit button. UpdateFormValues
 * disables the main window's pages and the exit handler re-enables them, so the two must be used
 * as a pair.
 */
using System;
using System.Windows;
using System.Windows.Input;
using PelteNia.Usercontrols;

namespace PelteNia.DialogBoxes
{
    /// <summary>
    /// Interaction logic for WallpanelUpdateStatusWindow.xaml
    /// </summary>
    public partial class WallpanelUpdateStatusWindow : Window
    {
        
        /// <summary>
        /// Holds the zone set the grid is bound to. The empty instance created here only fills the
        /// field until InitialiseWallpanelStatusUpdateControls assigns the UI set. Both the
        /// visibility pass and the mapping helper read their UI serials from this field rather than
        /// from the method parameter, so the assignment must come first.
        /// </summary>
        public PelteNia.Repository.RepoConfig.Zones_Wallpanels gZones_Wallpanels = new PelteNia.Repository.RepoConfig.Zones_Wallpanels();
        /// <summary>
        /// Setting Owner to the main window keeps this dialog above it and minimizes it along with
        /// it. ShowInTaskbar is still true, so the dialog also gets its own taskbar button. The
        /// casts here and in the other handlers assume the application's main window is a
        /// MainWindow; any other type throws InvalidCastException.
        /// </summary>
        public WallpanelUpdateStatusWindow()
        {
            InitializeComponent();
            ShowInTaskbar = true;
            Owner = Application.Current.MainWindow;
            // Width is 600/1000 of the main window's width at the moment of construction. For
            // example, a 1500-wide main window gives 1500 × 600 / 1000 = 900. The value is not
            // recalculated if the main window is resized later.
            Width = ((MainWindow)Application.Current.MainWindow).Width * 600 / 1000;

        }

        /// <summary>
        /// Moves the whole window while the user drags the top banner. DragMove runs until the
        /// mouse button is released.
        /// </summary>
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Exit button clicked. just close the window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)Application.Current.MainWindow).Helper_SetAllWindowsToEnabled();
            ((MainWindow)Application.Current.MainWindow).Activate();
            // The pages disabled by UpdateFormValues are re-enabled, and the main window is
            // activated, before this dialog goes away so that focus goes back to the main window.
            this.Visibility = Visibility.Hidden;
            // Hiding first removes the dialog from view at once, and Close then ends it. A closed
            // WPF window can't be shown again, so each update needs a new instance of this window.
            this.Close();
        }

        /// <summary>
        /// Despite its name, this reads no form values; it only disables the main window's pages so
        /// settings can't be changed while the update runs. Button_Exit_Click is the matching step
        /// that turns them back on, so call this once when the dialog opens.
        /// </summary>
        public void UpdateFormValues()
        {
            /**
             * Set all pages to be disabled when this window opens.
             */
            ((MainWindow)Application.Current.MainWindow).Helper_SetAllWindowsToDisabled();
        }

        /// <summary>
        /// Initialise all controls with data from UI and Firmware.
        /// </summary>
        /// <param name="zones_Wallpanels_UI"></param>
        /// <param name="zones_Wallpanels_FW"></param>
        public void InitialiseWallpanelStatusUpdateControls(
            ref PelteNia.Repository.RepoConfig.Zones_Wallpanels zones_Wallpanels_UI,
            ref PelteNia.Repository.RepoConfig.Zones_Wallpanels zones_Wallpanels_FW,
            bool attemptMappingUnmatchedWallpanel)
        {
            // The UI set becomes the grid's data source: each control below is bound to one of its
            // sixteen records, and the visibility and mapping steps read serials through this
            // field. Both sets arrive by ref, but nothing in this method assigns either parameter;
            // they are only passed on the same way to the mapping helper.
            gZones_Wallpanels = zones_Wallpanels_UI;

            // Labels
            uc_Wallpanel_A1.WallpanelZoneXEnum = WallpanelZoneXEnum.A1;
            // The tags follow the same A1…D4 order as the flat index used by the UpdateStatusAs…
            // methods. A control's position in this list therefore equals its index there, e.g. A2
            // = 1 and B1 = 4.
            uc_Wallpanel_A2.WallpanelZoneXEnum = WallpanelZoneXEnum.A2;
            uc_Wallpanel_A3.WallpanelZoneXEnum = WallpanelZoneXEnum.A3;
            uc_Wallpanel_A4.WallpanelZoneXEnum = WallpanelZoneXEnum.A4;
            uc_Wallpanel_B1.WallpanelZoneXEnum = WallpanelZoneXEnum.B1;
            uc_Wallpanel_B2.WallpanelZoneXEnum = WallpanelZoneXEnum.B2;
            uc_Wallpanel_B3.WallpanelZoneXEnum = WallpanelZoneXEnum.B3;
            uc_Wallpanel_B4.WallpanelZoneXEnum = WallpanelZoneXEnum.B4;
            uc_Wallpanel_C1.WallpanelZoneXEnum = WallpanelZoneXEnum.C1;
            uc_Wallpanel_C2.WallpanelZoneXEnum = WallpanelZoneXEnum.C2;
            uc_Wallpanel_C3.WallpanelZoneXEnum = WallpanelZoneXEnum.C3;
            uc_Wallpanel_C4.WallpanelZoneXEnum = WallpanelZoneXEnum.C4;
            uc_Wallpanel_D1.WallpanelZoneXEnum = WallpanelZoneXEnum.D1;
            uc_Wallpanel_D2.WallpanelZoneXEnum = WallpanelZoneXEnum.D2;
            uc_Wallpanel_D3.WallpanelZoneXEnum = WallpanelZoneXEnum.D3;
            uc_Wallpanel_D4.WallpanelZoneXEnum = WallpanelZoneXEnum.D4;

            // Assign records of all Wallpanels to UI
            uc_Wallpanel_A1.gZoneX_WallpanelY = this.gZones_Wallpanels.zoneA_wallpanel1;
            uc_Wallpanel_A2.gZoneX_WallpanelY = this.gZones_Wallpanels.zoneA_wallpanel2;
            uc_Wallpanel_A3.gZoneX_WallpanelY = this.gZones_Wallpanels.zoneA_wallpanel3;
            uc_Wallpanel_A4.gZoneX_WallpanelY = this.gZones_Wallpanels.zoneA_wallpanel4;
            uc_Wallpanel_B1.gZoneX_WallpanelY = this.gZones_Wallpanels.zoneB_wallpanel1;
            uc_Wallpanel_B2.gZoneX_WallpanelY = this.gZones_Wallpanels.zoneB_wallpanel2;
            uc_Wallpanel_B3.gZoneX_WallpanelY = this.gZones_Wallpanels.zoneB_wallpanel3;
            uc_Wallpanel_B4.gZoneX_WallpanelY = this.gZones_Wallpanels.zoneB_wallpanel4;
            uc_Wallpanel_C1.gZoneX_WallpanelY = this.gZones_Wallpanels.zoneC_wallpanel1;
            uc_Wallpanel_C2.gZoneX_WallpanelY = this.gZones_Wallpanels.zoneC_wallpanel2;
            uc_Wallpanel_C3.gZoneX_WallpanelY = this.gZones_Wallpanels.zoneC_wallpanel3;
            uc_Wallpanel_C4.gZoneX_WallpanelY = this.gZones_Wallpanels.zoneC_wallpanel4;
            uc_Wallpanel_D1.gZoneX_WallpanelY = this.gZones_Wallpanels.zoneD_wallpanel1;
            uc_Wallpanel_D2.gZoneX_WallpanelY = this.gZones_Wallpanels.zoneD_wallpanel2;
            uc_Wallpanel_D3.gZoneX_WallpanelY = this.gZones_Wallpanels.zoneD_wallpanel3;
            uc_Wallpanel_D4.gZoneX_WallpanelY = this.gZones_Wallpanels.zoneD_wallpanel4;
            // All sixteen controls start as WAITING, including slots the next step collapses. The
            // mapping step can later change a slot it fills to NOUPDATEREQUIRED.
            uc_Wallpanel_A1.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_A2.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_A3.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_A4.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_B1.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_B2.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_B3.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_B4.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_C1.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_C2.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_C3.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_C4.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_D1.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_D2.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_D3.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_D4.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);


            // Hide those panels that are not connected.
            if (this.gZones_Wallpanels.zoneA_wallpanel1.properties.serial.Contains("XXX") || this.gZones_Wallpanels.zoneA_wallpanel1.properties.serial == "")
            {
                // A slot counts as unconfigured when its UI serial is empty or contains "XXX"
                // anywhere, so "12XXX4" is hidden too. Contains is an ordinal, case-sensitive
                // match, so lowercase "xxx" is not caught. A null serial throws
                // NullReferenceException at Contains before the empty check is reached. Collapsed
                // removes the control from the layout instead of leaving a gap. Each slot is set
                // explicitly to Visible or Collapsed, so visibility left over from an earlier call
                // is reset.
                uc_Wallpanel_A1.Visibility = Visibility.Collapsed;
            }
            else
            {
                uc_Wallpanel_A1.Visibility = Visibility.Visible;
            }
            if (this.gZones_Wallpanels.zoneA_wallpanel2.properties.serial.Contains("XXX") || this.gZones_Wallpanels.zoneA_wallpanel2.properties.serial == "")
            {
                uc_Wallpanel_A2.Visibility = Visibility.Collapsed;
            }
            else
            {
                uc_Wallpanel_A2.Visibility = Visibility.Visible;
            }
            if (this.gZones_Wallpanels.zoneA_wallpanel3.properties.serial.Contains("XXX") || this.gZones_Wallpanels.zoneA_wallpanel3.properties.serial == "")
            {
                uc_Wallpanel_A3.Visibility = Visibility.Collapsed;
            }
            else
            {
                uc_Wallpanel_A3.Visibility = Visibility.Visible;
            }
            if (this.gZones_Wallpanels.zoneA_wallpanel4.properties.serial.Contains("XXX") || this.gZones_Wallpanels.zoneA_wallpanel4.properties.serial == "")
            {
                uc_Wallpanel_A4.Visibility = Visibility.Collapsed;
            }
            else
            {
                uc_Wallpanel_A4.Visibility = Visibility.Visible;
            }
            if (this.gZones_Wallpanels.zoneB_wallpanel1.properties.serial.Contains("XXX") || this.gZones_Wallpanels.zoneB_wallpanel1.properties.serial == "")
            {
                uc_Wallpanel_B1.Visibility = Visibility.Collapsed;
            }
            else
            {
                uc_Wallpanel_B1.Visibility = Visibility.Visible;
            }
            if (this.gZones_Wallpanels.zoneB_wallpanel2.properties.serial.Contains("XXX") || this.gZones_Wallpanels.zoneB_wallpanel2.properties.serial == "")
            {
                uc_Wallpanel_B2.Visibility = Visibility.Collapsed;
            }
            else
            {
                uc_Wallpanel_B2.Visibility = Visibility.Visible;
            }
            if (this.gZones_Wallpanels.zoneB_wallpanel3.properties.serial.Contains("XXX") || this.gZones_Wallpanels.zoneB_wallpanel3.properties.serial == "")
            {
                uc_Wallpanel_B3.Visibility = Visibility.Collapsed;
            }
            else
            {
                uc_Wallpanel_B3.Visibility = Visibility.Visible;
            }
            if (this.gZones_Wallpanels.zoneB_wallpanel4.properties.serial.Contains("XXX") || this.gZones_Wallpanels.zoneB_wallpanel4.properties.serial == "")
            {
                uc_Wallpanel_B4.Visibility = Visibility.Collapsed;
            }
            else
            {
                uc_Wallpanel_B4.Visibility = Visibility.Visible;
            }
            if (this.gZones_Wallpanels.zoneC_wallpanel1.properties.serial.Contains("XXX") || this.gZones_Wallpanels.zoneC_wallpanel1.properties.serial == "")
            {
                uc_Wallpanel_C1.Visibility = Visibility.Collapsed;
            }
            else
            {
                uc_Wallpanel_C1.Visibility = Visibility.Visible;
            }
            if (this.gZones_Wallpanels.zoneC_wallpanel2.properties.serial.Contains("XXX") || this.gZones_Wallpanels.zoneC_wallpanel2.properties.serial == "")
            {
                uc_Wallpanel_C2.Visibility = Visibility.Collapsed;
            }
            else
            {
                uc_Wallpanel_C2.Visibility = Visibility.Visible;
            }
            if (this.gZones_Wallpanels.zoneC_wallpanel3.properties.serial.Contains("XXX") || this.gZones_Wallpanels.zoneC_wallpanel3.properties.serial == "")
            {
                uc_Wallpanel_C3.Visibility = Visibility.Collapsed;
            }
            else
            {
                uc_Wallpanel_C3.Visibility = Visibility.Visible;
            }
            if (this.gZones_Wallpanels.zoneC_wallpanel4.properties.serial.Contains("XXX") || this.gZones_Wallpanels.zoneC_wallpanel4.properties.serial == "")
            {
                uc_Wallpanel_C4.Visibility = Visibility.Collapsed;
            }
            else
            {
                uc_Wallpanel_C4.Visibility = Visibility.Visible;
            }
            if (this.gZones_Wallpanels.zoneD_wallpanel1.properties.serial.Contains("XXX") || this.gZones_Wallpanels.zoneD_wallpanel1.properties.serial == "")
            {
                uc_Wallpanel_D1.Visibility = Visibility.Collapsed;
            }
            else
            {
                uc_Wallpanel_D1.Visibility = Visibility.Visible;
            }
            if (this.gZones_Wallpanels.zoneD_wallpanel2.properties.serial.Contains("XXX") || this.gZones_Wallpanels.zoneD_wallpanel2.properties.serial == "")
            {
                uc_Wallpanel_D2.Visibility = Visibility.Collapsed;
            }
            else
            {
                uc_Wallpanel_D2.Visibility = Visibility.Visible;
            }
            if (this.gZones_Wallpanels.zoneD_wallpanel3.properties.serial.Contains("XXX") || this.gZones_Wallpanels.zoneD_wallpanel3.properties.serial == "")
            {
                uc_Wallpanel_D3.Visibility = Visibility.Collapsed;
            }
            else
            {
                uc_Wallpanel_D3.Visibility = Visibility.Visible;
            }
            if (this.gZones_Wallpanels.zoneD_wallpanel4.properties.serial.Contains("XXX") || this.gZones_Wallpanels.zoneD_wallpanel4.properties.serial == "")
            {
                uc_Wallpanel_D4.Visibility = Visibility.Collapsed;
            }
            else
            {
                uc_Wallpanel_D4.Visibility = Visibility.Visible;
            }

            // Mapping must run after the visibility pass because it can turn a collapsed slot
            // Visible again; run earlier, the pass would collapse that slot again based on its UI
            // serial. It also runs before the UpdateFormValues loop, so rebound controls are
            // refreshed after they receive their firmware record. When the flag is false, this
            // window does not use the firmware set at all.
            if(attemptMappingUnmatchedWallpanel)
            {
                Helper_AttemptToMapUnmatchedWallpanelToStatusUpdateWindow(ref zones_Wallpanels_UI, ref zones_Wallpanels_FW);
            }

            // Iterate and update all controls
            uc_Wallpanel_A1.UpdateFormValues();
            uc_Wallpanel_A2.UpdateFormValues();
            uc_Wallpanel_A3.UpdateFormValues();
            uc_Wallpanel_A4.UpdateFormValues();
            uc_Wallpanel_B1.UpdateFormValues();
            uc_Wallpanel_B2.UpdateFormValues();
            uc_Wallpanel_B3.UpdateFormValues();
            uc_Wallpanel_B4.UpdateFormValues();
            uc_Wallpanel_C1.UpdateFormValues();
            uc_Wallpanel_C2.UpdateFormValues();
            uc_Wallpanel_C3.UpdateFormValues();
            uc_Wallpanel_C4.UpdateFormValues();
            uc_Wallpanel_D1.UpdateFormValues();
            uc_Wallpanel_D2.UpdateFormValues();
            uc_Wallpanel_D3.UpdateFormValues();
            uc_Wallpanel_D4.UpdateFormValues();
        }

        /// <summary>
        /// Resets all sixteen controls to WAITING at once. The index argument is not read, so any
        /// value gives the same result. Visibility and bound records are left as they are, unlike
        /// in InitialiseWallpanelStatusUpdateControls.
        /// </summary>
        public void UpdateAllStatusAsWaiting(int wallpanelX_index)
        {
            uc_Wallpanel_A1.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_A2.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_A3.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_A4.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_B1.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_B2.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_B3.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_B4.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_C1.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_C2.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_C3.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_C4.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_D1.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_D2.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_D3.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
            uc_Wallpanel_D4.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
        }

        /// <summary>
        /// Update panel with waiting status.
        /// </summary>
        /// <param name="wallpanelX_index"></param>
        public void UpdateStatusAsWaiting(int wallpanelX_index)
        {
            // The flat index is zone × 4 + (wallpanel − 1), with zones A–D numbered 0–3. For C2
            // this gives 2 × 4 + 1 = 9, and D4 gives 15. Every UpdateStatusAs… method uses this
            // same row-major numbering, so callers must count wallpanels the same way.
            switch (wallpanelX_index)
            {
                case 0:
                    uc_Wallpanel_A1.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
                    break;
                case 1:
                    uc_Wallpanel_A2.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
                    break;
                case 2:
                    uc_Wallpanel_A3.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
                    break;
                case 3:
                    uc_Wallpanel_A4.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
                    break;
                case 4:
                    uc_Wallpanel_B1.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
                    break;
                case 5:
                    uc_Wallpanel_B2.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
                    break;
                case 6:
                    uc_Wallpanel_B3.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
                    break;
                case 7:
                    uc_Wallpanel_B4.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
                    break;
                case 8:
                    uc_Wallpanel_C1.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
                    break;
                case 9:
                    uc_Wallpanel_C2.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
                    break;
                case 10:
                    uc_Wallpanel_C3.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
                    break;
                case 11:
                    uc_Wallpanel_C4.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
                    break;
                case 12:
                    uc_Wallpanel_D1.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
                    break;
                case 13:
                    uc_Wallpanel_D2.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
                    break;
                case 14:
                    uc_Wallpanel_D3.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
                    break;
                case 15:
                    uc_Wallpanel_D4.Helper_SetStatus(WallpanelUpdateStatusEnum.WAITING);
                    break;
                default:
                    // An index outside 0–15 changes no control and is only written to the console,
                    // so a wrong index shows nothing in the window.
                    Console.WriteLine("Switch param failed in UpdateStatusAsWaiting, Param is:" + wallpanelX_index);
                    break;
            }
        }

        /// <summary>
        /// Uses the same index scheme as UpdateStatusAsWaiting (0 = A1 … 15 = D4) to set UPDATING.
        /// Nothing checks the earlier status, so any status can follow any other, for example
        /// FAILED back to UPDATING.
        /// </summary>
        public void UpdateStatusAsProcessing(int wallpanelX_index)
        {
            switch (wallpanelX_index)
            {
                case 0:
                    uc_Wallpanel_A1.Helper_SetStatus(WallpanelUpdateStatusEnum.UPDATING);
                    break;
                case 1:
                    uc_Wallpanel_A2.Helper_SetStatus(WallpanelUpdateStatusEnum.UPDATING);
                    break;
                case 2:
                    uc_Wallpanel_A3.Helper_SetStatus(WallpanelUpdateStatusEnum.UPDATING);
                    break;
                case 3:
                    uc_Wallpanel_A4.Helper_SetStatus(WallpanelUpdateStatusEnum.UPDATING);
                    break;
                case 4:
                    uc_Wallpanel_B1.Helper_SetStatus(WallpanelUpdateStatusEnum.UPDATING);
                    break;
                case 5:
                    uc_Wallpanel_B2.Helper_SetStatus(WallpanelUpdateStatusEnum.UPDATING);
                    break;
                case 6:
                    uc_Wallpanel_B3.Helper_SetStatus(WallpanelUpdateStatusEnum.UPDATING);
                    break;
                case 7:
                    uc_Wallpanel_B4.Helper_SetStatus(WallpanelUpdateStatusEnum.UPDATING);
                    break;
                case 8:
                    uc_Wallpanel_C1.Helper_SetStatus(WallpanelUpdateStatusEnum.UPDATING);
                    break;
                case 9:
                    uc_Wallpanel_C2.Helper_SetStatus(WallpanelUpdateStatusEnum.UPDATING);
                    break;
                case 10:
                    uc_Wallpanel_C3.Helper_SetStatus(WallpanelUpdateStatusEnum.UPDATING);
                    break;
                case 11:
                    uc_Wallpanel_C4.Helper_SetStatus(WallpanelUpdateStatusEnum.UPDATING);
                    break;
                case 12:
                    uc_Wallpanel_D1.Helper_SetStatus(WallpanelUpdateStatusEnum.UPDATING);
                    break;
                case 13:
                    uc_Wallpanel_D2.Helper_SetStatus(WallpanelUpdateStatusEnum.UPDATING);
                    break;
                case 14:
                    uc_Wallpanel_D3.Helper_SetStatus(WallpanelUpdateStatusEnum.UPDATING);
                    break;
                case 15:
                    uc_Wallpanel_D4.Helper_SetStatus(WallpanelUpdateStatusEnum.UPDATING);
                    break;
                default:
                    Console.WriteLine("Switch param failed in UpdateStatusAsProcessing, Param is:" + wallpanelX_index);
                    break;
            }
        }

        /// <summary>
        /// Marks the indexed control SUCCESSFUL, using the same 0–15 index as the other status
        /// methods. An out-of-range value is only logged to the console.
        /// </summary>
        public void UpdateStatusAsCompleted(int wallpanelX_index)
        {
            switch (wallpanelX_index)
            {
                case 0:
                    uc_Wallpanel_A1.Helper_SetStatus(WallpanelUpdateStatusEnum.SUCCESSFUL);
                    break;
                case 1:
                    uc_Wallpanel_A2.Helper_SetStatus(WallpanelUpdateStatusEnum.SUCCESSFUL);
                    break;
                case 2:
                    uc_Wallpanel_A3.Helper_SetStatus(WallpanelUpdateStatusEnum.SUCCESSFUL);
                    break;
                case 3:
                    uc_Wallpanel_A4.Helper_SetStatus(WallpanelUpdateStatusEnum.SUCCESSFUL);
                    break;
                case 4:
                    uc_Wallpanel_B1.Helper_SetStatus(WallpanelUpdateStatusEnum.SUCCESSFUL);
                    break;
                case 5:
                    uc_Wallpanel_B2.Helper_SetStatus(WallpanelUpdateStatusEnum.SUCCESSFUL);
                    break;
                case 6:
                    uc_Wallpanel_B3.Helper_SetStatus(WallpanelUpdateStatusEnum.SUCCESSFUL);
                    break;
                case 7:
                    uc_Wallpanel_B4.Helper_SetStatus(WallpanelUpdateStatusEnum.SUCCESSFUL);
                    break;
                case 8:
                    uc_Wallpanel_C1.Helper_SetStatus(WallpanelUpdateStatusEnum.SUCCESSFUL);
                    break;
                case 9:
                    uc_Wallpanel_C2.Helper_SetStatus(WallpanelUpdateStatusEnum.SUCCESSFUL);
                    break;
                case 10:
                    uc_Wallpanel_C3.Helper_SetStatus(WallpanelUpdateStatusEnum.SUCCESSFUL);
                    break;
                case 11:
                    uc_Wallpanel_C4.Helper_SetStatus(WallpanelUpdateStatusEnum.SUCCESSFUL);
                    break;
                case 12:
                    uc_Wallpanel_D1.Helper_SetStatus(WallpanelUpdateStatusEnum.SUCCESSFUL);
                    break;
                case 13:
                    uc_Wallpanel_D2.Helper_SetStatus(WallpanelUpdateStatusEnum.SUCCESSFUL);
                    break;
                case 14:
                    uc_Wallpanel_D3.Helper_SetStatus(WallpanelUpdateStatusEnum.SUCCESSFUL);
                    break;
                case 15:
                    uc_Wallpanel_D4.Helper_SetStatus(WallpanelUpdateStatusEnum.SUCCESSFUL);
                    break;
                default:
                    Console.WriteLine("Switch param failed in UpdateStatusAsCompleted, Param is:" + wallpanelX_index);
                    break;
            }
        }

        /// <summary>
        /// Sets NOUPDATEREQUIRED, the same status the mapping helper gives to slots it fills from
        /// firmware records. Index and out-of-range handling match the other status methods.
        /// </summary>
        public void UpdateStatusAsNotRequired(int wallpanelX_index)
        {
            switch (wallpanelX_index)
            {
                case 0:
                    uc_Wallpanel_A1.Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                    break;
                case 1:
                    uc_Wallpanel_A2.Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                    break;
                case 2:
                    uc_Wallpanel_A3.Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                    break;
                case 3:
                    uc_Wallpanel_A4.Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                    break;
                case 4:
                    uc_Wallpanel_B1.Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                    break;
                case 5:
                    uc_Wallpanel_B2.Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                    break;
                case 6:
                    uc_Wallpanel_B3.Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                    break;
                case 7:
                    uc_Wallpanel_B4.Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                    break;
                case 8:
                    uc_Wallpanel_C1.Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                    break;
                case 9:
                    uc_Wallpanel_C2.Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                    break;
                case 10:
                    uc_Wallpanel_C3.Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                    break;
                case 11:
                    uc_Wallpanel_C4.Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                    break;
                case 12:
                    uc_Wallpanel_D1.Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                    break;
                case 13:
                    uc_Wallpanel_D2.Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                    break;
                case 14:
                    uc_Wallpanel_D3.Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                    break;
                case 15:
                    uc_Wallpanel_D4.Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                    break;
                default:
                    Console.WriteLine("Switch param failed in UpdateStatusAsNotRequired, Param is:" + wallpanelX_index);
                    break;
            }
        }

        /// <summary>
        /// Sets OFFLINE for one control, using the zone × 4 + (wallpanel − 1) index. Other values
        /// only produce a console line.
        /// </summary>
        public void UpdateStatusAsOffline(int wallpanelX_index)
        {
            switch (wallpanelX_index)
            {
                case 0:
                    uc_Wallpanel_A1.Helper_SetStatus(WallpanelUpdateStatusEnum.OFFLINE);
                    break;
                case 1:
                    uc_Wallpanel_A2.Helper_SetStatus(WallpanelUpdateStatusEnum.OFFLINE);
                    break;
                case 2:
                    uc_Wallpanel_A3.Helper_SetStatus(WallpanelUpdateStatusEnum.OFFLINE);
                    break;
                case 3:
                    uc_Wallpanel_A4.Helper_SetStatus(WallpanelUpdateStatusEnum.OFFLINE);
                    break;
                case 4:
                    uc_Wallpanel_B1.Helper_SetStatus(WallpanelUpdateStatusEnum.OFFLINE);
                    break;
                case 5:
                    uc_Wallpanel_B2.Helper_SetStatus(WallpanelUpdateStatusEnum.OFFLINE);
                    break;
                case 6:
                    uc_Wallpanel_B3.Helper_SetStatus(WallpanelUpdateStatusEnum.OFFLINE);
                    break;
                case 7:
                    uc_Wallpanel_B4.Helper_SetStatus(WallpanelUpdateStatusEnum.OFFLINE);
                    break;
                case 8:
                    uc_Wallpanel_C1.Helper_SetStatus(WallpanelUpdateStatusEnum.OFFLINE);
                    break;
                case 9:
                    uc_Wallpanel_C2.Helper_SetStatus(WallpanelUpdateStatusEnum.OFFLINE);
                    break;
                case 10:
                    uc_Wallpanel_C3.Helper_SetStatus(WallpanelUpdateStatusEnum.OFFLINE);
                    break;
                case 11:
                    uc_Wallpanel_C4.Helper_SetStatus(WallpanelUpdateStatusEnum.OFFLINE);
                    break;
                case 12:
                    uc_Wallpanel_D1.Helper_SetStatus(WallpanelUpdateStatusEnum.OFFLINE);
                    break;
                case 13:
                    uc_Wallpanel_D2.Helper_SetStatus(WallpanelUpdateStatusEnum.OFFLINE);
                    break;
                case 14:
                    uc_Wallpanel_D3.Helper_SetStatus(WallpanelUpdateStatusEnum.OFFLINE);
                    break;
                case 15:
                    uc_Wallpanel_D4.Helper_SetStatus(WallpanelUpdateStatusEnum.OFFLINE);
                    break;
                default:
                    Console.WriteLine("Switch param failed in UpdateStatusAsOffline, Param is:" + wallpanelX_index);
                    break;
            }
        }

        /// <summary>
        /// Sets FAILED for one control. As with the other setters, the status can later be changed
        /// again by any UpdateStatusAs… call, and an out-of-range index only logs.
        /// </summary>
        public void UpdateStatusAsFailed(int wallpanelX_index)
        {
            switch (wallpanelX_index)
            {
                case 0:
                    uc_Wallpanel_A1.Helper_SetStatus(WallpanelUpdateStatusEnum.FAILED);
                    break;
                case 1:
                    uc_Wallpanel_A2.Helper_SetStatus(WallpanelUpdateStatusEnum.FAILED);
                    break;
                case 2:
                    uc_Wallpanel_A3.Helper_SetStatus(WallpanelUpdateStatusEnum.FAILED);
                    break;
                case 3:
                    uc_Wallpanel_A4.Helper_SetStatus(WallpanelUpdateStatusEnum.FAILED);
                    break;
                case 4:
                    uc_Wallpanel_B1.Helper_SetStatus(WallpanelUpdateStatusEnum.FAILED);
                    break;
                case 5:
                    uc_Wallpanel_B2.Helper_SetStatus(WallpanelUpdateStatusEnum.FAILED);
                    break;
                case 6:
                    uc_Wallpanel_B3.Helper_SetStatus(WallpanelUpdateStatusEnum.FAILED);
                    break;
                case 7:
                    uc_Wallpanel_B4.Helper_SetStatus(WallpanelUpdateStatusEnum.FAILED);
                    break;
                case 8:
                    uc_Wallpanel_C1.Helper_SetStatus(WallpanelUpdateStatusEnum.FAILED);
                    break;
                case 9:
                    uc_Wallpanel_C2.Helper_SetStatus(WallpanelUpdateStatusEnum.FAILED);
                    break;
                case 10:
                    uc_Wallpanel_C3.Helper_SetStatus(WallpanelUpdateStatusEnum.FAILED);
                    break;
                case 11:
                    uc_Wallpanel_C4.Helper_SetStatus(WallpanelUpdateStatusEnum.FAILED);
                    break;
                case 12:
                    uc_Wallpanel_D1.Helper_SetStatus(WallpanelUpdateStatusEnum.FAILED);
                    break;
                case 13:
                    uc_Wallpanel_D2.Helper_SetStatus(WallpanelUpdateStatusEnum.FAILED);
                    break;
                case 14:
                    uc_Wallpanel_D3.Helper_SetStatus(WallpanelUpdateStatusEnum.FAILED);
                    break;
                case 15:
                    uc_Wallpanel_D4.Helper_SetStatus(WallpanelUpdateStatusEnum.FAILED);
                    break;
                default:
                    Console.WriteLine("Switch param failed in UpdateStatusAsFailed, Param is:" + wallpanelX_index);
                    break;
            }
        }

        /// <summary>
        /// Stops the user from closing through the exit button while an update is in progress. Only
        /// this button is affected. EnableCloseButton must be called afterwards, because
        /// Button_Exit_Click is the one shown path that re-enables the main window's pages.
        /// </summary>
        public void DisableCloseButton()
        {
            button_exit.IsEnabled = false;
        }

        /// <summary>
        /// Restores the exit button so the user can close the dialog and re-enable the main window.
        /// </summary>
        public void EnableCloseButton()
        {
            button_exit.IsEnabled = true;
        }

        /// <summary>
        /// Fills unconfigured slots from the firmware set, one zone at a time. Within a zone,
        /// firmware wallpanels 1–4 are taken in order, and each non-empty one goes into the first
        /// still-free UI slot of that zone; configured slots keep their UI record. Placement
        /// depends only on which slots are free, not on serials matching, so firmware wallpanel 3
        /// can land in slot 2. UI serials come from gZones_Wallpanels, not from
        /// zones_Wallpanels_UI. The method assigns nothing in either zone set; it only rebinds
        /// controls.
        /// </summary>
        private void Helper_AttemptToMapUnmatchedWallpanelToStatusUpdateWindow(
            ref PelteNia.Repository.RepoConfig.Zones_Wallpanels zones_Wallpanels_UI,
            ref PelteNia.Repository.RepoConfig.Zones_Wallpanels zones_Wallpanels_FW)
        {
            // UI
            PelteNia.Repository.RepoConfig.ZoneX_WallpanelY[] ui_wallpanelXs_column1 = { gZones_Wallpanels.zoneA_wallpanel1, gZones_Wallpanels.zoneB_wallpanel1, gZones_Wallpanels.zoneC_wallpanel1, gZones_Wallpanels.zoneD_wallpanel1 };
            // In each column array, row r is zone r (0 = A … 3 = D) and column k holds wallpanel
            // k, so column2[1] is zone B wallpanel 2. The UI, firmware and control arrays all
            // share this layout, so one x_ind picks out the matching record and control in each.
            PelteNia.Repository.RepoConfig.ZoneX_WallpanelY[] ui_wallpanelXs_column2 = { gZones_Wallpanels.zoneA_wallpanel2, gZones_Wallpanels.zoneB_wallpanel2, gZones_Wallpanels.zoneC_wallpanel2, gZones_Wallpanels.zoneD_wallpanel2 };
            PelteNia.Repository.RepoConfig.ZoneX_WallpanelY[] ui_wallpanelXs_column3 = { gZones_Wallpanels.zoneA_wallpanel3, gZones_Wallpanels.zoneB_wallpanel3, gZones_Wallpanels.zoneC_wallpanel3, gZones_Wallpanels.zoneD_wallpanel3 };
            PelteNia.Repository.RepoConfig.ZoneX_WallpanelY[] ui_wallpanelXs_column4 = { gZones_Wallpanels.zoneA_wallpanel4, gZones_Wallpanels.zoneB_wallpanel4, gZones_Wallpanels.zoneC_wallpanel4, gZones_Wallpanels.zoneD_wallpanel4 };

            // FW
            PelteNia.Repository.RepoConfig.ZoneX_WallpanelY[] fw_wallpanelXs_column1 = { zones_Wallpanels_FW.zoneA_wallpanel1, zones_Wallpanels_FW.zoneB_wallpanel1, zones_Wallpanels_FW.zoneC_wallpanel1, zones_Wallpanels_FW.zoneD_wallpanel1 };
            PelteNia.Repository.RepoConfig.ZoneX_WallpanelY[] fw_wallpanelXs_column2 = { zones_Wallpanels_FW.zoneA_wallpanel2, zones_Wallpanels_FW.zoneB_wallpanel2, zones_Wallpanels_FW.zoneC_wallpanel2, zones_Wallpanels_FW.zoneD_wallpanel2 };
            PelteNia.Repository.RepoConfig.ZoneX_WallpanelY[] fw_wallpanelXs_column3 = { zones_Wallpanels_FW.zoneA_wallpanel3, zones_Wallpanels_FW.zoneB_wallpanel3, zones_Wallpanels_FW.zoneC_wallpanel3, zones_Wallpanels_FW.zoneD_wallpanel3 };
            PelteNia.Repository.RepoConfig.ZoneX_WallpanelY[] fw_wallpanelXs_column4 = { zones_Wallpanels_FW.zoneA_wallpanel4, zones_Wallpanels_FW.zoneB_wallpanel4, zones_Wallpanels_FW.zoneC_wallpanel4, zones_Wallpanels_FW.zoneD_wallpanel4 };

            // UI
            Usercontrols.WallpanelUpdateStatusUserControl[] uc_wallpanelX_column1 = { uc_Wallpanel_A1, uc_Wallpanel_B1, uc_Wallpanel_C1, uc_Wallpanel_D1 };
            // The control arrays mirror the record arrays. A slot found free at
            // ui_wallpanelXs_columnK[x_ind] is therefore filled by changing
            // uc_wallpanelX_columnK[x_ind].
            Usercontrols.WallpanelUpdateStatusUserControl[] uc_wallpanelX_column2 = { uc_Wallpanel_A2, uc_Wallpanel_B2, uc_Wallpanel_C2, uc_Wallpanel_D2 };
            Usercontrols.WallpanelUpdateStatusUserControl[] uc_wallpanelX_column3 = { uc_Wallpanel_A3, uc_Wallpanel_B3, uc_Wallpanel_C3, uc_Wallpanel_D3 };
            Usercontrols.WallpanelUpdateStatusUserControl[] uc_wallpanelX_column4 = { uc_Wallpanel_A4, uc_Wallpanel_B4, uc_Wallpanel_C4, uc_Wallpanel_D4 };

            // There are four zones, matching the four rows of every column array. A larger value
            // without more rows would throw IndexOutOfRangeException.
            int MAX_WALLPANEL_X = 4;

            // Loop through all zones.
            for (int x_ind = 0; x_ind < MAX_WALLPANEL_X; x_ind++)
            {
                // At least one serial number is valid.
                if (fw_wallpanelXs_column1[x_ind].properties.serial != "" ||
                    fw_wallpanelXs_column2[x_ind].properties.serial != "" ||
                    fw_wallpanelXs_column3[x_ind].properties.serial != "" ||
                    fw_wallpanelXs_column4[x_ind].properties.serial != "" )
                {
                    // For firmware, a serial only has to be non-empty; unlike the UI check, a
                    // firmware serial containing "XXX" counts as present and is placed. A null
                    // firmware serial is not equal to "" and so also counts as valid.
                    bool isFW_Column1_SNValid = fw_wallpanelXs_column1[x_ind].properties.serial != "";
                    bool isFW_Column2_SNValid = fw_wallpanelXs_column2[x_ind].properties.serial != "";
                    bool isFW_Column3_SNValid = fw_wallpanelXs_column3[x_ind].properties.serial != "";
                    bool isFW_Column4_SNValid = fw_wallpanelXs_column4[x_ind].properties.serial != "";

                    // Has it been configured in UI.
                    bool isUI_Column1_SNNotConfigured = ui_wallpanelXs_column1[x_ind].properties.serial.Contains("XXX") || ui_wallpanelXs_column1[x_ind].properties.serial == "";
                    bool isUI_Column2_SNNotConfigured = ui_wallpanelXs_column2[x_ind].properties.serial.Contains("XXX") || ui_wallpanelXs_column2[x_ind].properties.serial == "";
                    bool isUI_Column3_SNNotConfigured = ui_wallpanelXs_column3[x_ind].properties.serial.Contains("XXX") || ui_wallpanelXs_column3[x_ind].properties.serial == "";
                    bool isUI_Column4_SNNotConfigured = ui_wallpanelXs_column4[x_ind].properties.serial.Contains("XXX") || ui_wallpanelXs_column4[x_ind].properties.serial == "";
                    
                    // Valid in column1
                    if (isFW_Column1_SNValid)
                    {
                        // Worked case for zone B: UI serials B1 "SN1", B2 "XXX", B3 "", B4 "SN4",
                        // with firmware serials only in columns 1 and 3. Firmware 1 skips B1,
                        // which is configured, and fills B2. Firmware 3 skips B1, finds B2 now
                        // taken, and fills B3. The else-if chain lets each firmware wallpanel take
                        // at most one slot.
                        if (isUI_Column1_SNNotConfigured)
                        {
                            // Clearing the flag marks this slot as taken for the rest of this
                            // zone, so the column 2–4 blocks below can't put a second firmware
                            // record into it. The slot is made Visible because the visibility pass
                            // collapsed it as unconfigured.
                            isUI_Column1_SNNotConfigured = false;
                            uc_wallpanelX_column1[x_ind].Visibility = Visibility.Visible;
                            // The control is bound to the firmware record itself.
                            // gZones_Wallpanels still holds the UI record for this slot, so code
                            // reading the zone set will not find this firmware record.
                            uc_wallpanelX_column1[x_ind].gZoneX_WallpanelY = fw_wallpanelXs_column1[x_ind];
                            uc_wallpanelX_column1[x_ind].Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                        }
                        else if (isUI_Column2_SNNotConfigured)
                        {
                            isUI_Column2_SNNotConfigured = false;
                            uc_wallpanelX_column2[x_ind].Visibility = Visibility.Visible;
                            uc_wallpanelX_column2[x_ind].gZoneX_WallpanelY = fw_wallpanelXs_column1[x_ind];
                            uc_wallpanelX_column2[x_ind].Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                        }
                        else if (isUI_Column3_SNNotConfigured)
                        {
                            isUI_Column3_SNNotConfigured = false;
                            uc_wallpanelX_column3[x_ind].Visibility = Visibility.Visible;
                            uc_wallpanelX_column3[x_ind].gZoneX_WallpanelY = fw_wallpanelXs_column1[x_ind];
                            uc_wallpanelX_column3[x_ind].Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                        }
                        else if (isUI_Column4_SNNotConfigured)
                        {
                            isUI_Column4_SNNotConfigured = false;
                            uc_wallpanelX_column4[x_ind].Visibility = Visibility.Visible;
                            uc_wallpanelX_column4[x_ind].gZoneX_WallpanelY = fw_wallpanelXs_column1[x_ind];
                            uc_wallpanelX_column4[x_ind].Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                        }
                    }

                    // Valid in column2
                    if (isFW_Column2_SNValid)
                    {
                        // Same first-free-slot search as for firmware column 1, using the flags as
                        // column 1 left them. If every UI slot in the zone is configured or
                        // already taken, all branches are skipped and this firmware record is not
                        // shown anywhere.
                        if (isUI_Column1_SNNotConfigured)
                        {
                            isUI_Column1_SNNotConfigured = false;
                            uc_wallpanelX_column1[x_ind].Visibility = Visibility.Visible;
                            uc_wallpanelX_column1[x_ind].gZoneX_WallpanelY = fw_wallpanelXs_column2[x_ind];
                            uc_wallpanelX_column1[x_ind].Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                        }
                        else if (isUI_Column2_SNNotConfigured)
                        {
                            isUI_Column2_SNNotConfigured = false;
                            uc_wallpanelX_column2[x_ind].Visibility = Visibility.Visible;
                            uc_wallpanelX_column2[x_ind].gZoneX_WallpanelY = fw_wallpanelXs_column2[x_ind];
                            uc_wallpanelX_column2[x_ind].Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                        }
                        else if (isUI_Column3_SNNotConfigured)
                        {
                            isUI_Column3_SNNotConfigured = false;
                            uc_wallpanelX_column3[x_ind].Visibility = Visibility.Visible;
                            uc_wallpanelX_column3[x_ind].gZoneX_WallpanelY = fw_wallpanelXs_column2[x_ind];
                            uc_wallpanelX_column3[x_ind].Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                        }
                        else if (isUI_Column4_SNNotConfigured)
                        {
                            isUI_Column4_SNNotConfigured = false;
                            uc_wallpanelX_column4[x_ind].Visibility = Visibility.Visible;
                            uc_wallpanelX_column4[x_ind].gZoneX_WallpanelY = fw_wallpanelXs_column2[x_ind];
                            uc_wallpanelX_column4[x_ind].Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                        }
                    }

                    // Valid in column3
                    if (isFW_Column3_SNValid)
                    {
                        // Firmware column 3 is placed the same way, in the first slot still free
                        // after columns 1 and 2.
                        if (isUI_Column1_SNNotConfigured)
                        {
                            isUI_Column1_SNNotConfigured = false;
                            uc_wallpanelX_column1[x_ind].Visibility = Visibility.Visible;
                            uc_wallpanelX_column1[x_ind].gZoneX_WallpanelY = fw_wallpanelXs_column3[x_ind];
                            uc_wallpanelX_column1[x_ind].Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                        }
                        else if (isUI_Column2_SNNotConfigured)
                        {
                            isUI_Column2_SNNotConfigured = false;
                            uc_wallpanelX_column2[x_ind].Visibility = Visibility.Visible;
                            uc_wallpanelX_column2[x_ind].gZoneX_WallpanelY = fw_wallpanelXs_column3[x_ind];
                            uc_wallpanelX_column2[x_ind].Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                        }
                        else if (isUI_Column3_SNNotConfigured)
                        {
                            isUI_Column3_SNNotConfigured = false;
                            uc_wallpanelX_column3[x_ind].Visibility = Visibility.Visible;
                            uc_wallpanelX_column3[x_ind].gZoneX_WallpanelY = fw_wallpanelXs_column3[x_ind];
                            uc_wallpanelX_column3[x_ind].Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                        }
                        else if (isUI_Column4_SNNotConfigured)
                        {
                            isUI_Column4_SNNotConfigured = false;
                            uc_wallpanelX_column4[x_ind].Visibility = Visibility.Visible;
                            uc_wallpanelX_column4[x_ind].gZoneX_WallpanelY = fw_wallpanelXs_column3[x_ind];
                            uc_wallpanelX_column4[x_ind].Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                        }
                    }

                    // Valid in column4
                    if (isFW_Column4_SNValid)
                    {
                        // Firmware column 4 is placed last, so it gets a slot only if one is still
                        // free after columns 1–3. With four valid firmware wallpanels and one free
                        // slot, only firmware column 1 appears.
                        if (isUI_Column1_SNNotConfigured)
                        {
                            isUI_Column1_SNNotConfigured = false;
                            uc_wallpanelX_column1[x_ind].Visibility = Visibility.Visible;
                            uc_wallpanelX_column1[x_ind].gZoneX_WallpanelY = fw_wallpanelXs_column4[x_ind];
                            uc_wallpanelX_column1[x_ind].Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                        }
                        else if (isUI_Column2_SNNotConfigured)
                        {
                            isUI_Column2_SNNotConfigured = false;
                            uc_wallpanelX_column2[x_ind].Visibility = Visibility.Visible;
                            uc_wallpanelX_column2[x_ind].gZoneX_WallpanelY = fw_wallpanelXs_column4[x_ind];
                            uc_wallpanelX_column2[x_ind].Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                        }
                        else if (isUI_Column3_SNNotConfigured)
                        {
                            isUI_Column3_SNNotConfigured = false;
                            uc_wallpanelX_column3[x_ind].Visibility = Visibility.Visible;
                            uc_wallpanelX_column3[x_ind].gZoneX_WallpanelY = fw_wallpanelXs_column4[x_ind];
                            uc_wallpanelX_column3[x_ind].Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                        }
                        else if (isUI_Column4_SNNotConfigured)
                        {
                            isUI_Column4_SNNotConfigured = false;
                            uc_wallpanelX_column4[x_ind].Visibility = Visibility.Visible;
                            uc_wallpanelX_column4[x_ind].gZoneX_WallpanelY = fw_wallpanelXs_column4[x_ind];
                            uc_wallpanelX_column4[x_ind].Helper_SetStatus(WallpanelUpdateStatusEnum.NOUPDATEREQUIRED);
                        }
                    }

                }
            }
        }
    }
}
