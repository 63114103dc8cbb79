/*
 * A two-button prompt. Callers set TitleText, PromptText, AdditionalInformation and the button
 * enum, then call UpdateFormValues to fill in the labels. Left and Right run an optional action,
 * then record PromptResult and set DialogResult, which in WPF closes a window opened with
 * ShowDialog and throws InvalidOperationException otherwise. Exit records CANCEL instead.
 */
using System;
using System.Windows;
using System.Windows.Input;
using PelteNia.DialogBoxes;

namespace PelteNia {
    #region PromptOptionsWindow

    public partial class PromptOptionsWindow : Window {
        public bool Flag_ShowAdditionalInformation;

        public PromptOptionsWindowButtonEnum PromptOptionsWindowButtonEnum;
        public PromptOptionsWindowButtonResultEnum PromptResult { get; private set; }

        public Action performLeftAction { get; internal set; }
        public Action performRightAction { get; internal set; }

        public string TitleText = "";
        public string PromptText = "";
        public string AdditionalInformation = "";

        public PromptOptionsWindow() {
            InitializeComponent();
        }

        public void UpdateFormValues() {
            this.label_Title.Content = TitleText;
            this.textBlock_Prompt.Text = PromptText;

            // Any enum value not listed here falls back to Yes/No captions.
            if ( PromptOptionsWindowButtonEnum == PromptOptionsWindowButtonEnum.RetrieveRemove ) {
                this.button_Left.Content = "Attempt Retrieve and Recover";
                this.button_Right.Content = "Remove All and Recover";
            } else if ( PromptOptionsWindowButtonEnum == PromptOptionsWindowButtonEnum.CommunicationsOption ) {
                this.button_Left.Content = "Via Network";
                this.button_Right.Content = "Via USB";
            } else if ( PromptOptionsWindowButtonEnum == PromptOptionsWindowButtonEnum.RetrieveSend ) {
                this.button_Left.Content = "Retrieve Configuration from BRINOBEX";
                this.button_Right.Content = "Send Configuration to BRINOBEX";
            } else if ( PromptOptionsWindowButtonEnum == PromptOptionsWindowButtonEnum.SendModifiedSendAll ) {
                this.button_Left.Content = "Update Modified Wallpanels Only";
                this.button_Right.Content = "Update All Paired Wallpanels";
            } else {
                this.button_Left.Content = "Yes";
                this.button_Right.Content = "No";
            }
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e) {
            // DragMove throws InvalidOperationException when the left mouse button is not down,
            // for example on a right-click; the empty catch ignores that case.
            try {
                DragMove();
            } catch {

            }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e) {
            // DialogResult stays unset here, so ShowDialog returns false exactly as for the right
            // button; callers must read PromptResult to tell Cancel from Right.
            this.PromptResult = PromptOptionsWindowButtonResultEnum.CANCEL;
            this.Close();
        }

        private void Button_Left_Click(object sender, RoutedEventArgs e) {
            // The action runs before the result is recorded; if it throws, PromptResult and
            // DialogResult stay unchanged and the dialog stays open.
            performLeftAction?.Invoke();
            this.PromptResult = PromptOptionsWindowButtonResultEnum.LEFT;
            this.DialogResult = true;
        }

        private void Button_Right_Click(object sender, RoutedEventArgs e) {
            performRightAction?.Invoke();
            this.PromptResult = PromptOptionsWindowButtonResultEnum.RIGHT;
            this.DialogResult = false;
        }

        /// <summary>
        /// Each press toggles the flag. The first press shows the prompt, a blank line and then
        /// AdditionalInformation; the second press restores the prompt alone.
        /// </summary>
        private void DeveloperMode_PreviewMouseDown(object sender, MouseButtonEventArgs e) {
            Flag_ShowAdditionalInformation = !Flag_ShowAdditionalInformation;

            if ( Flag_ShowAdditionalInformation ) {
                textBlock_Prompt.Text = $"{PromptText}\n\n{AdditionalInformation}";
            } else {
                textBlock_Prompt.Text = $"{PromptText}";
            }
        }
    }

    #endregion PromptOptionsWindow
}
