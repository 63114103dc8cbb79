/*
 * Gives developers a raw command console. Typed text is sent synchronously through the main
 * window's MainWindow_SendCommand, and the command and its reply are appended to a coloured,
 * auto-scrolling log. The window keeps a 500 to 768 width-to-height ratio while it is resized.
 */
namespace PelteNia
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// Interaction logic for DeveloperWindow.xaml
    /// </summary>
    public partial class DeveloperWindow : Window
    {
        public DeveloperWindow()
        {
            this.InitializeComponent();

            // Set the default size
            this.Height = ((MainWindow)(Application.Current.MainWindow)).Height;
            // Starts at the main window's height with the width in ratio, so a 768 high main
            // window gives a 500 by 768 console.
            this.Width = this.Height * 500 / 768;

            this.SizeChanged += this.DeveloperWindow_Resize;
        }

        public void DeveloperWindow_PrintMessage(string message)
        {
            // Empty text adds nothing to the log.
            if (message.Length > 0)
            {
                TextRange range = new TextRange(this.textbox_log.Document.ContentEnd, this.textbox_log.Document.ContentEnd);

                // Text starting with "reply" is red and ends with a new line; anything else, such
                // as the echoed command, is blue.
                if (message.StartsWith("reply"))
                {
                    range.Text = message + "\n";
                    range.ApplyPropertyValue(TextElement.ForegroundProperty, Brushes.Red);
                }
                else
                {
                    range.Text = message + "\r";
                    range.ApplyPropertyValue(TextElement.ForegroundProperty, Brushes.Blue);
                }

                this.textbox_log.ScrollToEnd();
            }
        }

        private void DeveloperWindow_Resize(object sender, SizeChangedEventArgs e)
        {
            // The relatively shorter side drives the other. Dragging to 600 by 400 sets the width
            // to 400*500/768, about 260, while dragging to 500 by 900 sets the height to 768.
            if (e.NewSize.Height < e.NewSize.Width)
            {
                this.Width = e.NewSize.Height * 500 / 768;
            }
            else
            {
                this.Height = e.NewSize.Width * 768 / 500;

            }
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

        private void Button_send_Click(object sender, RoutedEventArgs e)
        {
            if (this.textbox_command.Text.Length > 0)
            {
                this.SendMessage(this.textbox_command.Text);
            }
        }

        private void Button_clear_Click(object sender, RoutedEventArgs e)
        {
            this.textbox_log.Document.Blocks.Clear();
        }

        public void First_Focus_Event(object sender, RoutedEventArgs e)
        {
            this.textbox_command.Text = "";
            this.textbox_command.Foreground = new SolidColorBrush(Colors.Black);
            // Unsubscribing means the placeholder is cleared only on the first focus, so typed
            // text survives later focus changes.
            this.textbox_command.GotFocus -= this.First_Focus_Event;
        }

        private void Textbox_OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.SendMessage(this.textbox_command.Text);
                e.Handled = true;
            }
        }

        private void SendMessage(string message)
        {
            // Blocks the UI thread until the main window returns a reply; the command is logged
            // before the reply.
            string res = ((MainWindow)(Application.Current.MainWindow)).MainWindow_SendCommand(message);
            this.DeveloperWindow_PrintMessage(message);
            this.DeveloperWindow_PrintMessage(res);
        }
    }
}
