/*
 * Lets the user put the main window's settings back to their defaults: the audio settings ("e"),
 * the wallpanels ("w"), the Bluetooth settings ("b") or all of them ("a"). The main window's
 * DefaultRepo does the restore and redraws the controls.
 */
namespace PelteNia
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class RestoreDefaultsWindow : Window
    {
        public RestoreDefaultsWindow()
        {
            this.InitializeComponent();
        }

        private void Button_RestoreDefault_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.DefaultRepo((sender as Button).Tag.ToString());
            this.Close();
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try { this.DragMove(); }
            catch { }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
