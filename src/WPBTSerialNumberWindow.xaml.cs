/*
 * Asks for a serial number and hands it to performPositiveAction, filtering every typed input by
 * position so only one pattern can be entered: first E or F, then W after E or R after F, then one
 * letter, then digits. The positive button starts disabled; the input handler enables it only when
 * seven characters are already present, and the key handler disables it again while the length is
 * seven or less. Exit clears the box and sets a false dialog result before closing.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

namespace PelteNia
{
    /// <summary>
    /// Interaction logic for WPBTSerialNumberWindow.xaml
    /// </summary>
    public partial class WPBTSerialNumberWindow : Window
    {
        /// <summary>
        /// Receives the box's text when the positive button is clicked.
        /// </summary>
        public Action<string> performPositiveAction { get; internal set; }
        public string TitleText = "";
        public string PromptText = "";
        public string NegativeText = "";
        public string PositiveText = "";
        public WPBTSerialNumberWindow()
        {
            InitializeComponent();
            // Stays off until the input handler sees enough characters.
            button_Positive.IsEnabled = false;
        }

        public void UpdateFormValues()
        {
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            serial_textbox.Text = "";
            // DialogResult can only be set on a window opened with ShowDialog, and false there
            // tells the caller the entry was cancelled.
            this.DialogResult = false;
            this.Close();
        }

        private void Button_Positive_Click(object sender, RoutedEventArgs e)
        {
            performPositiveAction.Invoke(serial_textbox.Text);
            this.Close();
        }

        private void serial_textbox_validation(object sender, TextCompositionEventArgs e)
        {
            // Both patterns match a disallowed character, so IsMatch returning true means the
            // input is refused.
            Regex regexnum = new Regex("[^0-9]+");
            Regex regexalpha = new Regex("[^a-zA-Z]");
            bool tofalse = false;
            // Lowercasing makes the letter tests below case-insensitive.
            string typed = e.Text.ToLower();

            // Each branch below is picked by how many characters the box already holds; setting
            // e.Handled to true discards the typed input.
            if (serial_textbox.Text.Length < 7)
                button_Positive.IsEnabled = false;

            if (serial_textbox.Text.Length == 0)
            {
                tofalse = typed.Contains("e") | typed.Contains("f");
                // Allows either e or f at the first character
                if (!tofalse)
                {
                    e.Handled = true;
                }
            }
            else if (serial_textbox.Text.Length == 1)
            {
                // The second character depends on the first: e must be followed by w and f by r,
                // in either case.
                if (serial_textbox.Text.ToLower() == "e")
                {
                    if (!typed.Contains("w"))
                        e.Handled = true;
                }

                if (serial_textbox.Text.ToLower() == "f")
                {
                    if (!typed.Contains("r"))
                    {
                        e.Handled = true;
                    }
                }
            }
            else if (serial_textbox.Text.Length == 2)
            {	//3rd char must be alphabet
                e.Handled = regexalpha.IsMatch(e.Text);
            }
            else
            {   //The rest must be numbers only
                e.Handled = regexnum.IsMatch(e.Text);

                // Seven characters already present is the point at which the button is turned on.
                if (serial_textbox.Text.Length == 7)
                {
                    button_Positive.IsEnabled = true;
                }
            }
        }

        private void serial_textbox_check(object sender, KeyEventArgs e)
        {
            // Any key event while the box holds seven or fewer characters turns the button off.
            if (serial_textbox.Text.Length <= 7)
            {
                button_Positive.IsEnabled = false;
            }
        }
    }
}
