/*
 * Shows a borderless, draggable progress dialog with a title and a 0 to 100 bar. Its size follows
 * the main window, so 1000 by 808 gives 300 by 200.
 */
namespace PelteNia
{

    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;

    /// <summary>
    /// Interaction logic for ProgressWindow.xaml
    /// </summary>
    public partial class ProgressWindow : Window
    {
        public ProgressWindow()
        {
            this.InitializeComponent();

            // Set size
            this.Width = ((MainWindow)System.Windows.Application.Current.MainWindow).Width * 300 / 1000;
            this.Height = ((MainWindow)System.Windows.Application.Current.MainWindow).Height * 200 / 808;
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        public void ProgressWindow_SetTitle(string title)
        {
            this.label_Title.Content = title;
        }

        public void ProgressWindow_UpdateProgress(int progress)
        {
            // Invoke marshals the update to the UI thread and waits, so worker threads may call
            // this. Background priority lets pending rendering run first, and the bar clamps
            // values outside 0 to 100.
            this.Dispatcher.Invoke(DispatcherPriority.Background, new System.Action(() =>
            {
                this.progressBar_Status.Value = progress;
            }));
        }
    }
}
