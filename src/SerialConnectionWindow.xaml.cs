#nullable disable

using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Xceed.Wpf.Toolkit;
using PelteNia;
using PelteNia.Repository;

namespace PelteNia
{
    /// <summary>
    /// Interaction logic for SerialConnectionWindow.xaml
    /// </summary>
    public partial class SerialConnectionWindow : Window
    {
        /// <summary>
        /// 0 to crossover index size (integer)
        /// </summary>
        public int outputIndex { get; set; }

        public int crossover_lp_filter_index = 3;
        public int crossover_hp_filter_index = 4;


        private int[] baudrate_array = { 1200, 2400, 4800, 9600, 19200, 38400, 115200 };
        private int[] databits_array = { 8, 9 };
        private int[] stopbits_array = { 1, 2 };
        private string[] parity_array = { "None", "Even", "Odd" };

        public SerialConnectionWindow()
        {
            InitializeComponent();

            // setup the serial settings selection lists
            comboBox_rs232_baudrate.ItemsSource = baudrate_array;
            comboBox_rs232_baudrate.SelectedIndex = 0;
            comboBox_rs232_databits.ItemsSource = databits_array;
            comboBox_rs232_databits.SelectedIndex = 0;
            comboBox_rs232_stopbits.ItemsSource = stopbits_array;
            comboBox_rs232_stopbits.SelectedIndex = 0;
            comboBox_rs232_parity.ItemsSource = parity_array;
            comboBox_rs232_parity.SelectedIndex = 0;

            this.Width = (Application.Current.MainWindow as MainWindow).Width * (300d) / (840d);
            this.Height = (Application.Current.MainWindow as MainWindow).Height * (300d) / (768);
        }

        /// <summary>
        /// Detaches the selection changed callbacks of the serial settings.
        /// </summary>
        public void UpdateFormValues()
        {
        	comboBox_rs232_baudrate.SelectionChanged -= ComboBox_rs232_baudrate_SelectionChanged;
        	comboBox_rs232_databits.SelectionChanged -= ComboBox_rs232_databits_SelectionChanged;
        	comboBox_rs232_stopbits.SelectionChanged -= ComboBox_rs232_stopbits_SelectionChanged;
        	comboBox_rs232_parity.SelectionChanged   -= ComboBox_rs232_parity_SelectionChanged;
        }

        /// <summary>
        /// UI - Top banner drag callback.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }

        /// <summary>
        /// UI - Close button callback.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Keeps the keyboard focus on the spinned control.
        /// </summary>
        private void DecimalUpDown_Spinned(object sender, SpinEventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                Keyboard.ClearFocus();
                (sender as DecimalUpDown).Focus();
            }));
        }

        /// <summary>
        /// UI - Content changed callback
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_rs232_baudrate_SelectionChanged(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// UI - Content changed callback
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_rs232_databits_SelectionChanged(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// UI - Content changed callback
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_rs232_stopbits_SelectionChanged(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// UI - Content changed callback
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_rs232_parity_SelectionChanged(object sender, RoutedEventArgs e)
        {
            switch (comboBox_rs232_parity.SelectedIndex)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                default:
                    Console.WriteLine("ComboBox_rs232_parity_SelectionChanged switch param not found. Param was :" + comboBox_rs232_parity.SelectedIndex.ToString());
                    break;
            }
        }

    }

}
