/*
 * Shows a draggable, borderless About box sized from the main window. On demand it fills in device
 * identity and version data from the main window's active repository, plus the running assembly's
 * own version.
 */
namespace PelteNia
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Navigation;

    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : Window
    {
        /// <summary>
        /// Click count for the flag image, kept for the life of this window.
        /// </summary>
        private int tassieCounter;

        public AboutWindow()
        {
            this.InitializeComponent();

            // Set size
            this.Width = ((MainWindow)System.Windows.Application.Current.MainWindow).Width * 600 / 1000;
            // Both sides scale with the main window, so a 1000 by 808 main window gives a 600 by
            // 500 box.
            this.Height = ((MainWindow)System.Windows.Application.Current.MainWindow).Height * 500 / 808;
        }

        // Update the form
        public void UpdateFormValues()
        {
            // Values are copied once from whatever ActiveRepo holds now, so this must be called
            // again to show a later read.
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            this.textBlock_SerialNumber.Text = mainWindow.ActiveRepo.Device_Version.serial;
            this.textBlock_DeviceName.Text = mainWindow.ActiveRepo.Device_Version.model;

            // Parts are joined with dots, so parts 1, 2 and 3 show as "1.2.3".
            this.textBlock_Bootloader.Text = string.Join(".", mainWindow.ActiveRepo.Device_Version.boot);
            this.textBlock_FirmwareRevision.Text = string.Join(".", mainWindow.ActiveRepo.Device_Version.app);
            this.textBlock_MicroPcbRev.Text = string.Join(".", mainWindow.ActiveRepo.Device_Version.pcbrev);

            this.textBlock_PCApplicationRevision.Text = 
                Assembly.GetExecutingAssembly().GetName().Version.Major.ToString() + "." +
                Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString() + "." +
                Assembly.GetExecutingAssembly().GetName().Version.Build.ToString();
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

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
            // Handled stops the window from navigating itself once the link has been handed to the
            // shell.
            e.Handled = true;
        }

        private void Australia_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            this.tassieCounter++;
            // Clicks one and two only count; the third opens the map page and resets the count to
            // zero.
            if (this.tassieCounter > 2)
            {
                this.tassieCounter = 0;
                Process.Start(new ProcessStartInfo("https://maps.example/location") { UseShellExecute = true });
            }
        }
    }

}
