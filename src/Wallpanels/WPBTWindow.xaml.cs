/*
 * Backs a wallpanel pairing-settings dialog. UserDataContext is the window's DataContext and holds
 * wrappers for the pairing mode and history enums. EnumToBooleanConverter maps an enum value to a
 * checked state and back. The Bluetooth toggle enables or disables its settings group, Save asks
 * for confirmation before closing, and the top banner drags the window.
 */
using System;
using System.Globalization;
using PelteNia.Usercontrols;
using System.Runtime;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Xceed.Wpf.Toolkit;
using PelteNia.DialogBoxes;
using PelteNia.Repository;

namespace PelteNia.Wallpanels {
    public class PairingModeType {
        public PairingModeEnum pairingModeEnum { get; set; }
    }

    public class PairingHistoryType {
        public PairingHistoryEnum pairingHistoryEnum { get; set; }
    }
    /// <summary>
    /// Interaction logic for WPBTWindow.xaml
    /// </summary>
    public partial class WPBTWindow : Window {
        private UserDataContext userDataContext;
        public RemoteControlEnumType wallpanelModel = RemoteControlEnumType.WP10;

        public WPBTWindow() {
            InitializeComponent();
            userDataContext = new UserDataContext();
            DataContext = userDataContext;
        }

        public void UpdateFormValues() {
            // The PIN toggle's handlers are detached while the form is reset and reattached
            // afterwards, so they do not run for these programmatic changes. History is reset to
            // always-forget on every call.
            toggle_requirePIN.Checked -= toggle_requirePIN_Checked;
            toggle_requirePIN.Unchecked -= toggle_requirePIN_Unchecked;
            radioButton_history_alwaysforget.IsChecked = true;
            toggle_requirePIN.Checked += toggle_requirePIN_Checked;
            toggle_requirePIN.Unchecked += toggle_requirePIN_Unchecked;
        }

        private void button_Cancel_Click(object sender, RoutedEventArgs e) {
            Close();
        }

        private void button_Save_Click(object sender, RoutedEventArgs e) {
            // Answering No leaves the window open; only Yes closes it.
            if (MainWindowHelper.Helper_Popup_ShowPromptMessage("This will overwrite the current configuration in the wallpanel.\nDo you wish to continue?", "Save Configuration", PromptPopupWindowButtonEnum.YesNo)) {
                Close();
            }
        }

        #region Title bar actions
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e) {
            // DragMove requires the left button to be down, hence the check.
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }
        #endregion

        private void toggle_requirePIN_Checked(object sender, RoutedEventArgs e) {
        }

        private void toggle_requirePIN_Unchecked(object sender, RoutedEventArgs e) {
        }

        private void toggle_enableBluetooth_Checked(object sender, RoutedEventArgs e) {
            groupBox_bluetoothSettings.IsEnabled = true;
        }

        private void toggle_enableBluetooth_Unchecked(object sender, RoutedEventArgs e) {
            groupBox_bluetoothSettings.IsEnabled = false;
        }

        public class EnumToBooleanConverter : IValueConverter {
            /// <summary>
            /// Returns true when the bound value equals ConverterParameter. For example, value A
            /// with parameter A checks that element, and value B unchecks it.
            /// </summary>
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
                return value.Equals(parameter);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
                // Checking an element writes its parameter back to the source. Unchecking returns
                // Binding.DoNothing, so an element losing its check leaves the source as set by
                // the one gaining it.
                return value.Equals(true) ? parameter : Binding.DoNothing;
            }
        }

        /// <summary>
        /// Both properties start null, and nothing in this window assigns them.
        /// </summary>
        public class UserDataContext {
            public PairingModeType pairingModeType { get; set; }
            public PairingHistoryType pairingHistoryType { get; set; }
        }
    }
}
