/*
 * A message-log popup owned by the main window. Printing any message calls the main window's
 * Helper_SetAllWindowsToDisabled. Every close path reaches Window_Closing, which calls
 * Helper_SetAllWindowsToEnabled. Messages are appended to the end of the rich text box, in red
 * when they mention an error. Callers set TitleText and then call UpdateFormValues, and can hide,
 * disable or re-enable the two close buttons while work is in progress.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace PelteNia {
    #region InfoPopupWindow

    public partial class InfoPopupWindow : Window {
        public string TitleText = "";

        public InfoPopupWindow() {
            InitializeComponent();

            this.ShowInTaskbar = true;
            this.Owner = Application.Current.MainWindow;

            // A 1024x832 main window gives a 500x450 popup.
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * (500.0 / 1024.0);
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * (450.0 / 832.0);

            this.button_closeWindow.Visibility = Visibility.Visible;
            this.button_Exit.Visibility = Visibility.Visible;
        }

        public void UpdateFormValues() {
            this.label_Title.Content = TitleText;
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e) {
            DragMove();
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e) {
            ((MainWindow)(Application.Current.MainWindow)).Helper_SetAllWindowsToEnabled();
            this.Close();
        }

        public void InfoWindow_PrintMessage(string message) {
            ((MainWindow)(Application.Current.MainWindow)).Helper_SetAllWindowsToDisabled();

            // An empty message appends nothing, but the windows are still disabled. A null message
            // throws at Length.
            if ( message.Length > 0 ) {
                // An empty range at the document end: setting Text inserts there, so the colour
                // below applies only to the new text.
                TextRange range = new(this.textbox_info.Document.ContentEnd, this.textbox_info.Document.ContentEnd);

                // The check ignores case, so "Connection ERROR" turns red. Error lines end with
                // "\n"; other lines end with "\r".
                if ( message.ToLower().Contains("error") ) {
                    range.Text = message + "\n";
                    range.ApplyPropertyValue(TextElement.ForegroundProperty, Brushes.Red);
                } else {
                    range.Text = message + "\r";
                    range.ApplyPropertyValue(TextElement.ForegroundProperty, Brushes.Black);
                }

                this.textbox_info.ScrollToEnd();
            }
        }
        /// <summary>
        /// Works like InfoWindow_PrintMessage but adds no terminator, so the next message is
        /// inserted directly after this text.
        /// </summary>
        public void InfoWindow_PrintMessage_Unterminated(string message) {
            ((MainWindow)(Application.Current.MainWindow)).Helper_SetAllWindowsToDisabled();

            if ( message.Length > 0 ) {
                TextRange range = new(this.textbox_info.Document.ContentEnd, this.textbox_info.Document.ContentEnd);

                if ( message.ToLower().Contains("error") ) {
                    range.Text = message;
                    range.ApplyPropertyValue(TextElement.ForegroundProperty, Brushes.Red);
                } else {
                    range.Text = message;
                    range.ApplyPropertyValue(TextElement.ForegroundProperty, Brushes.Black);
                }

                this.textbox_info.ScrollToEnd();
            }
        }

        /// <summary>
        /// Hidden keeps the buttons' layout space, where Collapsed would not.
        /// </summary>
        public void InfoWindow_HideButtons() {
            this.button_closeWindow.Visibility = Visibility.Hidden;
            this.button_Exit.Visibility = Visibility.Hidden;
        }
        public void InfoWindow_DisableCloseButton() {
            this.button_closeWindow.IsEnabled = false;
            this.button_Exit.IsEnabled = false;
        }
        public void InfoWindow_EnableCloseButton() {
            this.button_closeWindow.IsEnabled = true;
            this.button_Exit.IsEnabled = true;
        }

        /// <summary>
        /// Runs on every close, from Exit or any other caller, so the windows are always
        /// re-enabled.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            ((MainWindow)(Application.Current.MainWindow)).Helper_SetAllWindowsToEnabled();
        }
    }

    #endregion InfoPopupWindow
}
