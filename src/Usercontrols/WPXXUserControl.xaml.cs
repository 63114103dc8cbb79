using System;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using PelteNia.Usercontrols;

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
        /// <summary>
        /// Each control gets its own non-null selector here, so it can be read before any
        /// assignment.
        /// </summary>
        public OutputSelectorEnumType SelectedOutputs = new OutputSelectorEnumType();
        /// <summary>
        /// This is a separate object from SelectedOutputs, so changing one leaves the other
        /// unchanged.
        /// </summary>
        public OutputSelectorEnumType SelectedOutputsChime = new OutputSelectorEnumType();
        public bool sendIdentifyCmdOffFlag = false;

        /// <summary>
        /// As an unassigned int field, it starts at zero.
        /// </summary>
        private int updateStatusCounter;

        /// <summary>
        /// This field has no initializer, so it stays null until assigned.
        /// </summary>
        public PelteNia.Repository.RepoConfig.ZoneX_WallpanelY gZoneX_WallpanelY;
    }
}
