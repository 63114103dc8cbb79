/*
 * Shows a small draggable dialog that asks for one text value and hands it to a caller-supplied
 * callback. Before showing the window, the caller fills in the public fields and performAction,
 * then calls UpdateFormValues to push the title, caption, length limit and hint into the controls.
 * When OK is clicked or Return is pressed, the entry is checked first against a forbidden leading
 * prefix and then against the character class chosen by textInputValidatorEnum. Only an accepted
 * entry invokes the callback and closes the window; a rejected one shows an alert and keeps the
 * dialog open.
 */
using System;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PelteNia
{
    /// <summary>
    /// Interaction logic for TextInputWindow.xaml
    /// </summary>
    public partial class TextInputWindow : Window
    {
        /// <summary>
        /// An empty value leaves the XAML content in place, since UpdateFormValues skips empty
        /// strings.
        /// </summary>
        public string TitleText = "";
        public string CaptionText = "";
        /// <summary>
        /// A non-empty value overrides the generated length-and-character hint.
        /// </summary>
        public string InputValidatorText = "";
        public string Data = "";
        /// <summary>
        /// Becomes MaxLength and also trims existing text that is longer.
        /// </summary>
        public int Length = 20;
        /// <summary>
        /// The entry may not start with this text; an empty string disables the test.
        /// </summary>
        public string IllegalCharactersStarts = "";
        /// <summary>
        /// Drives both the hint wording and the check run on OK.
        /// </summary>
        public TextInputValidatorEnum textInputValidatorEnum = TextInputValidatorEnum.AlphaNumeric;

        /// <summary>
        /// Called with the accepted entry; assignable only within this assembly.
        /// </summary>
        public Action<string> performAction { get; internal set; }
        public TextInputWindow()
        {
            InitializeComponent();
        }

        public void UpdateFormValues()
        {
            if (TitleText != "")
                label_Title.Content = TitleText;

            if (CaptionText != "")
                textBlock_Caption.Content = CaptionText;

            // MaxLength does not shorten text already present, hence the explicit cut, e.g. Length
            // 3 turns "hello" into "hel".
            textbox_Value.MaxLength = Length;
            if (textbox_Value.Text.Length > Length)
                textbox_Value.Text = textbox_Value.Text.Substring(0, Length);

            // Any mode not matched earlier, including Numbers, gets the numbers-only hint.
            if (textInputValidatorEnum == TextInputValidatorEnum.AlphaNumeric)
                label_InputValidator.Content = String.Format("Maximum of {0} alphanumeric characters", Length);
            else if (textInputValidatorEnum == TextInputValidatorEnum.AsciiPrintable)
                label_InputValidator.Content = String.Format("Maximum of {0} characters", Length);
            else if (textInputValidatorEnum == TextInputValidatorEnum.Alphabets)
                label_InputValidator.Content = String.Format("Maximum of {0} alphabet characters only", Length);
            else
                label_InputValidator.Content = String.Format("Maximum of {0} numbers only", Length);

            // Comes after the generated hint so it always wins.
            if (InputValidatorText != "")
                label_InputValidator.Content = InputValidatorText;

            // Focus is moved last so typing can start immediately.
            textbox_Value.Focus();
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Makes the banner a handle for moving the window.
            this.DragMove();
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            // Runs before any character check and returns early, keeping the dialog open.
            if (IllegalCharactersStarts != string.Empty
                && textbox_Value.Text.StartsWith(IllegalCharactersStarts))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Entry cannot contains " + IllegalCharactersStarts + ". \nPlease change the entry to something else.",
                    "Error", DialogBoxes.PromptAlertWindowButtonEnum.OK);
                return;
            }

            switch (textInputValidatorEnum)
            {
                case TextInputValidatorEnum.AsciiPrintable:
                    {
                        // The comma test is applied in addition to the helper's result.
                        if (!Helpers.Helper_InputValidators.ValidateString_IsAsciiPrintable(textbox_Value.Text)
                            || textbox_Value.Text.Contains(','))
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Entry must be alphanumeric and not contain commas",
                                "Error", DialogBoxes.PromptAlertWindowButtonEnum.OK);
                            return;
                        }
                        // The callback runs while the window is still open, then the window
                        // closes.
                        performAction.Invoke(textbox_Value.Text);
                        this.Close();
                        break;
                    }

                case TextInputValidatorEnum.AlphaNumeric:
                    {
                        if (!Helpers.Helper_InputValidators.ValidateString_IsAlphanumericOnly(textbox_Value.Text)
                            || textbox_Value.Text.Contains(','))
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Entry must be alphanumeric and not contain commas",
                                "Error", DialogBoxes.PromptAlertWindowButtonEnum.OK);
                            return;
                        }
                        performAction.Invoke(textbox_Value.Text);
                        this.Close();
                        break;
                    }

                case TextInputValidatorEnum.Alphabets:
                case TextInputValidatorEnum.Numbers:
                    break;
            }
        }

        private void Textbox_OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Routes Return through the OK button's Click, and handling the key keeps the text
                // box from acting on it.
                button_OK.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                e.Handled = true;
            }
        }
    }
}
