/*
 * Builds the control's XAML tree, hooks a one-time Loaded handler only outside the designer, and
 * starts a half-second timer that calls UpdateWindow on each tick.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace PelteNia.Usercontrols
{
    public partial class WPXXUserControl : UserControl
    {
        #region Variables

        DispatcherTimer updateStatusTimer;

        public string Wallpanel_Index = "A1";  // Default: A1
        public string data = "";
        public string wallpanel_serialNumberFull = "";
        public string wallpanel_serialNumberShort = "";

        public Repository.RemoteControlEnumType ActiveRemoteControlType = Repository.RemoteControlEnumType.WP10;
        /// <summary>
        /// The cast runs when the control is constructed, so the application's main window must
        /// already be a MainWindow by then.
        /// </summary>
        public MainWindow MainWindowRef = (MainWindow)System.Windows.Application.Current.MainWindow;
        public Helpers.Helper_AccessoryCommandBuilder helper_AccCmdBldr = new Helpers.Helper_AccessoryCommandBuilder();
        private int AccJSONVersion = 1;
        private int configVersionNumber = 1;

        public string gTemp_OfflineFileNameInput = "";

        #endregion Variables

        #region Initialize Window
        public WPXXUserControl()
        {
            InitializeComponent();

            // Skipping this in design mode keeps load-time code from running in the designer.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                Console.WriteLine("IsNotDesignMode");
                this.Loaded += TabItemControlLoaded;
            }

            // The timer starts even in design mode and ticks every 0.5 s on the UI thread.
            updateStatusTimer = new DispatcherTimer();
            updateStatusTimer.Interval = TimeSpan.FromSeconds(0.5);
            updateStatusTimer.Tick += UpdateWindow;
            updateStatusTimer.Start();
        }

        private void TabItemControlLoaded(object sender, RoutedEventArgs e)
        {
            Console.WriteLine("TabItemControlLoaded");
            // Unsubscribing means the handler runs only on the first load, even if the control is
            // loaded again.
            this.Loaded -= TabItemControlLoaded;
        }
        #endregion Initialize Window
    }
}
