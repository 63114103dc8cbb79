/*
 * A borderless yes/no style prompt. The left button accepts (Yes, Update or Continue) and makes
 * ShowDialog return true; the right button, the X and closing the window decline (false).
 * Clicking the symbol shows or hides the additional information.
 */
using System.Windows;
using System.Windows.Input;

namespace PelteNia.DialogBoxes
{
    public partial class PromptPopupWindow : Window
    {
        /// <summary>
        /// The caller sets these three strings before calling UpdateFormValues. The title and
        /// prompt reach the controls only through that call, while AdditionalInformation is read
        /// again on every symbol click.
        /// </summary>
        public string TitleText = "";
        public string PromptText = "";
        public string AdditionalInformation = "";

        /// <summary>
        /// Starts false, so the first symbol click appends the additional information and the next
        /// click removes it again.
        /// </summary>
        public bool Flag_ShowAdditionalInformation;

        public PromptPopupWindowButtonEnum PromptPopupWindowButtonType;

        public PromptPopupWindow() => InitializeComponent();

        /// <summary>
        /// Any button type other than UpdateCancel or ContinueCancel, including the default YesNo,
        /// falls through to the Yes and No captions.
        /// </summary>
        public void UpdateFormValues()
        {
            label_Title.Content = TitleText;
            textBlock_Prompt.Text = PromptText;

            switch (PromptPopupWindowButtonType)
            {
                case PromptPopupWindowButtonEnum.UpdateCancel:
                    button_Accept.Content = "Update";
                    button_Decline.Content = "Cancel";
                    break;
                case PromptPopupWindowButtonEnum.ContinueCancel:
                    button_Accept.Content = "Continue";
                    button_Decline.Content = "Cancel";
                    break;
                default:
                    button_Accept.Content = "Yes";
                    button_Decline.Content = "No";
                    break;
            }
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws when the left button is not down, so a right or middle click on the
            // banner is swallowed here.
            try { DragMove(); }
            catch { }
        }

        /// <summary>
        /// Assigning DialogResult closes a window opened with ShowDialog and becomes its return
        /// value.
        /// </summary>
        private void Button_Exit_Click(object sender, RoutedEventArgs e) => DialogResult = false;

        private void Button_Accept_Click(object sender, RoutedEventArgs e) => DialogResult = true;

        private void Button_Decline_Click(object sender, RoutedEventArgs e) => DialogResult = false;

        private void DeveloperMode_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            Flag_ShowAdditionalInformation = !Flag_ShowAdditionalInformation;

            // Rebuilt from PromptText each time, so repeated clicks never stack copies of the
            // extra text.
            if (Flag_ShowAdditionalInformation)
                textBlock_Prompt.Text = PromptText + "\n\n" + AdditionalInformation;
            else
                textBlock_Prompt.Text = PromptText;
        }
    }
}
