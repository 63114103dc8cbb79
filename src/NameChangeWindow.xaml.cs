/*
 * Lets the user type a new name for a preset or input. The caller fills TitleText and NameText,
 * calls UpdateFormValues with the index and sets performNameUpdate. A valid OK passes the index
 * and the new text to that callback and then closes the window.
 */
namespace PelteNia
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using PelteNia.DialogBoxes;

    /// <summary>
    /// Interaction logic for NameChangeWindow.xaml
    /// </summary>
    public partial class NameChangeWindow : Window
    {
        /// <summary>
        /// Must be assigned before OK is pressed; it receives the index first and the new name
        /// second.
        /// </summary>
        public Action<string, string> performNameUpdate { get; internal set; }

        // Name of preset or input
        public string TitleText = "";

        // Current text in the input box
        public string NameText = "";

        public string NameIndex = "A1";

        public NameChangeWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Copies the fields into the controls, so TitleText and NameText must be set before this
        /// call.
        /// </summary>
        public void UpdateFormValues(string index)
        {
            this.label_Title.Content = this.TitleText;
            this.textbox_name.Text = this.NameText;
            this.NameIndex = index;
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            // A name with a comma or any character outside printable ASCII is refused and the
            // window stays open. "Lobby 2" passes and "Café" fails; an empty name passes because
            // the loop never runs.
            if (this.textbox_name.Text.Contains(',') || !this.isAsciiPrintable(this.textbox_name.Text))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Name must be alphanumeric and not contain commas", "Error", PromptAlertWindowButtonEnum.OK);
                return;
            }

            this.performNameUpdate(this.NameIndex, this.textbox_name.Text);
            this.Close();
        }

        private void Textbox_OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter raises the OK button's Click, so it goes through the same validation;
                // Handled keeps the key from reaching the text box.
                this.button_OK.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
                e.Handled = true;
            }
        }

        private bool isAsciiPrintable(string str)
        {
            if (str == null)
            {
                return false;
            }
            for (int i = 0, len = str.Length; i < len; i++)
            {
                if (!this.isAsciiPrintable(str[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private bool isAsciiPrintable(char ch)
        {
            // Printable ASCII runs from 32 (space) to 126 (tilde), so control codes and 127 are
            // rejected.
            return ch >= 32 && ch < 127;
        }
    }
}
