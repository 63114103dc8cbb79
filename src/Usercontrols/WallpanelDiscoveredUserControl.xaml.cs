/*
 * Displays the model, serial number, bootloader and firmware versions of one discovered wallpanel.
 * A caller fills wallpanelX_Properties and then calls UpdateFormValues to copy those values into
 * the labels.
 */
using System;
using static PelteNia.Repository.RepoConfig;
using static PelteNia.MainWindow;
using System.Windows;
using System.Windows.Controls;
using ToggleSwitch;
using MessageBox = System.Windows.MessageBox;
using Action = System.Action;

namespace PelteNia.Usercontrols {
    /// <summary>
    /// Interaction logic for WallpanelDiscoveredUserControl.xaml
    /// </summary>
    public partial class WallpanelDiscoveredUserControl : UserControl {
        public WallpanelX_Properties wallpanelX_Properties = new WallpanelX_Properties();

        public WallpanelDiscoveredUserControl() {
            InitializeComponent();
        }

        public void UpdateFormValues() {
            label_Model.Content = wallpanelX_Properties.model;
            label_SerialNumber.Content = wallpanelX_Properties.serial;
            label_BootloaderVersion.Content = wallpanelX_Properties.boot;
            label_FirmwareVersion.Content = wallpanelX_Properties.app;
            // Each refresh turns identify mode off, so the toggle starts unchecked whenever new
            // properties are shown.
            toggle_IdentifyMode.IsChecked = false;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e) {
        }

        /// <summary>
        /// Only writes a line to the console.
        /// </summary>
        private void button_Select_Click(object sender, RoutedEventArgs e) {
            Console.WriteLine("Wallpaneldiscovered button_Select_Click");
        }
    }
}
