/*
 * A two-choice export dialog: each button hides the window, calls the action the caller assigned
 * with a flag (false from the export-only button, true from the retrieve-and-export button), then
 * closes it. Both actions must be set before a button is clicked, because they are called without
 * a null check.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace PelteNia {
    #region ExportPromptWindow

    public partial class ExportPromptWindow : Window {
        public Action<bool> performExportConfigurationWithoutRetrieveAction { get; internal set; }
        public Action<bool> performRetrieveAndExportConfigurationAction { get; internal set; }

        public ExportPromptWindow() {
            InitializeComponent();

            // Sizes the dialog box in proportion to the main window.
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * (300.0 / 1000.0);
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * (232.0 / 808.0);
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

        private void Button_ExportConfiguration_Click(object sender, RoutedEventArgs e) {
            // The dialog is hidden before the action runs and closed only after it returns.
            this.Hide();
            performExportConfigurationWithoutRetrieveAction(false);
            this.Close();
        }
        private void Button_RetrieveAndExportConfiguration_Click(object sender, RoutedEventArgs e) {
            this.Hide();
            performRetrieveAndExportConfigurationAction(true);
            this.Close();
        }
    }

    #endregion ExportPromptWindow
}
