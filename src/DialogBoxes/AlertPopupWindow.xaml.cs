/*
 * A draggable WPF popup that shows a title and prompt, names its confirm button after the enum
 * value, and runs the optional action on confirm before closing. Callers set the public fields,
 * then call UpdateFormValues to fill the controls.
 */
using System;
using System.Windows;
using System.Windows.Input;
using PelteNia.DialogBoxes;



namespace PelteNia.DialogBoxes
{

    public partial class AlertPopupWindow : Window
    {
        public Action performAction { get; internal set; }
        public string TitleText = "";
        public string PromptText = "";
        public string AdditionalInformation = "";

        public bool Flag_ShowAdditionalInformation;

        public PromptAlertWindowButtonEnum PromptAlertWindowButton;

        public AlertPopupWindow() => InitializeComponent();

        /// <summary>
        /// Call this after setting the fields; the controls are not refreshed otherwise.
        /// </summary>
        public void UpdateFormValues()
        {
            label_Title.Content = TitleText;
            textBlock_Prompt.Text = PromptText;
            button_Confirm.Content = PromptAlertWindowButton.ToString();
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e) => DragMove();

        private void Button_Exit_Click(object sender, RoutedEventArgs e) => Close();

        private void Button_Confirm_Click(object sender, RoutedEventArgs e) { performAction?.Invoke(); Close(); }

        private void DeveloperMode_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Each press toggles the flag and rebuilds the prompt from PromptText, so the extra
            // text is never appended twice.
            Flag_ShowAdditionalInformation = !Flag_ShowAdditionalInformation;

            if (Flag_ShowAdditionalInformation)
                textBlock_Prompt.Text = PromptText + "\n\n" + AdditionalInformation;
            else
                textBlock_Prompt.Text = PromptText;
        }
    }
}
