using System.Windows;
using System.Windows.Input;

namespace PelteNia
{
    /// <summary>
    /// Interaction logic for ProgressIndefiniteWindow.xaml
    /// </summary>
    public partial class ProgressIndefiniteWindow : Window
    {

        /// <summary>
        /// ProgressIndefiniteWindow Constructor
        /// </summary>
        public ProgressIndefiniteWindow()
        {
            InitializeComponent();

            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 300 / 1000;
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 200 / 808;
        }

        /// <summary>
        /// Drag top banner to move window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        public void ProgressIndefiniteWindow_SetTitle(string title)
        {
            label_Title.Content = title;
        }
    }
}
