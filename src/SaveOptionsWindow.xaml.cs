/*
 * A three-choice save dialog. Each button hides the window, calls the action the caller assigned
 * to it, then closes the window. All three actions must be assigned before their buttons are used,
 * because they are called without a null check. The dialog is sized from the main window when it
 * is built.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace PelteNia {
    public partial class SaveOptionsWindow : Window {
        public Action performSaveAudioOnlyAction { get; internal set; }
        public Action performSaveWallpanelsOnlyAction { get; internal set; }
        public Action performSaveAllConfigurationAction { get; internal set; }

        public string TitleText = "";
        public string PromptText = "";
        public string LeftText = "";
        public string RightText = "";

        public SaveOptionsWindow() {
            InitializeComponent();

            // Sizes the dialog box in proportion to the main window.
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * (300.0 / 1000.0);
            // A 1000x808 main window gives a 300x272 dialog.
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * (272.0 / 808.0);
        }

        public void UpdateFormValues() {
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e) {
            if ( e.ChangedButton == MouseButton.Left ) {
                DragMove();
            }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e) {
            this.Close();
        }

        private void Button_SaveAudioOnly_Click(object sender, RoutedEventArgs e) {
            // Hiding first keeps the dialog off screen while the save runs; Close follows only
            // after the action returns.
            this.Hide();
            performSaveAudioOnlyAction();
            this.Close();
        }
        private void Button_SaveWallpanelsOnly_Click(object sender, RoutedEventArgs e) {
            this.Hide();
            performSaveWallpanelsOnlyAction();
            this.Close();
        }
        private void Button_SaveAll_Click(object sender, RoutedEventArgs e) {
            this.Hide();
            performSaveAllConfigurationAction();
            this.Close();
        }
    }
}
