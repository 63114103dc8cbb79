using System;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using WPXX_configuration_software;
using WPXX_configuration_software.Repository;
using PelteNia.Receivers;
using PelteNia.Repository.Enums;
using PelteNia.Usercontrols;
using PelteNia.Windows;
using ZETA2004_configuration_software;

namespace PelteNia.Usercontrols
{
    /// <summary>
    /// Interaction logic for WPXXUserControl.xaml
    /// </summary>
    public partial class WPXXUserControl : UserControl
    {
        public bool wallpanelHasChangedFlag = false;
        public FileStorageWindow fsWindow;
        public NameChangeWindow DeviceNameChangeWindow;
        public WallpanelZoneXEnum WallpanelZoneX;
        public OutputSelectorEnumType SelectedOutputs = new OutputSelectorEnumType();
        public OutputSelectorEnumType SelectedOutputsChime = new OutputSelectorEnumType();
        public bool sendIdentifyCmdOffFlag = false;

        // Timer to update the receiver's online status.
        private System.Windows.Threading.DispatcherTimer updateStatusTimer;
        private int updateStatusCounter;

        public PelteNia.Repository.RepoConfig.ZoneX_WallpanelY gZoneX_WallpanelY;

        public WPXXUserControl()
		{
            this.InitializeComponent();

            // Create a new timer
            this.updateStatusTimer = new System.Windows.Threading.DispatcherTimer();

            // Call the update status function every second.
            this.updateStatusTimer.Interval = new TimeSpan(0, 0, 1);

            this.updateStatusCounter = 0;
        }
    }
}
