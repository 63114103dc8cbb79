/*
 * Shows a borderless, draggable help box with a button that opens Windows Device Manager. Its size
 * scales with the main window, so 840 by 768 gives 520 by 350.
 */
namespace PelteNia
{
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for ConnectionHelpWindow.xaml
    /// </summary>
    public partial class ConnectionHelpWindow : Window
    {
        public ConnectionHelpWindow()
        {
            this.InitializeComponent();

            // Set size
            this.Width = ((MainWindow)(Application.Current.MainWindow)).Width * 520 / 840;
            this.Height = ((MainWindow)(Application.Current.MainWindow)).Height * 350 / 768;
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

        private void Button_DeviceManager_Click(object sender, RoutedEventArgs e)
        {
            // The console name is handed to the shell, which opens Device Manager as a separate
            // process.
            Process.Start(new ProcessStartInfo("devmgmt.msc") { UseShellExecute = true });
        }
    }
}
