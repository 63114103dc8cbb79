/*
 * Animates a compact two-section dropdown. Hovering a Border whose Tag names a section swaps that
 * section's title grid for its list grid and grows the Border to the list's height. Leaving swaps
 * them back and shrinks the Border to the title's height. The constructor sizes the control in
 * proportion to the main window and starts both sections collapsed, so each enter must be paired
 * with a leave to return to the title view.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace PelteNia.Usercontrols {
    /// <summary>
    /// Interaction logic for ComboBox_CollapsibleDropdown.xaml
    /// </summary>
    public partial class ComboBox_CollapsibleDropdown : UserControl {
        /// <summary>
        /// Size is taken from the main window only here, at construction. A window 840 wide and 768
        /// high gives 100 by 26, and a 1680 by 1536 window gives 200 by 52.
        /// </summary>
        public ComboBox_CollapsibleDropdown() {
            InitializeComponent();
            this.Width = Application.Current.MainWindow.Width * 100 / 840;
            this.Height = Application.Current.MainWindow.Height * 26 / 768;
            grid_muteOutput_Title.Visibility = Visibility.Visible;
            grid_muteOutput_List.Visibility = Visibility.Hidden;
            grid_recallPreset_Title.Visibility = Visibility.Visible;
            grid_recallPreset_List.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// The Tag "RecallPreset" or "MuteZone" selects which pair of grids to swap. Any other tag
        /// only logs and leaves final_height at 0, so the Border animates to zero height.
        /// </summary>
        private void ComboBox_MouseEnterAction(object sender, MouseEventArgs e) {
            Border border = sender as Border;
            var ani = new DoubleAnimation();
            double final_height = 0;//This is the height that will animate to

            string tag = border.Tag.ToString();
            switch (tag) {
                case "RecallPreset":
                    final_height = grid_recallPreset_List.Height;
                    grid_recallPreset_Title.Visibility = Visibility.Hidden;
                    grid_recallPreset_List.Visibility = Visibility.Visible;
                    break;
                case "MuteZone":
                    final_height = grid_muteOutput_List.Height;
                    grid_muteOutput_Title.Visibility = Visibility.Hidden;
                    grid_muteOutput_List.Visibility = Visibility.Visible;
                    break;
                default:
                    Console.WriteLine("ComboBox_MouseEnterAction switch param not found. Param was " + tag);
                    break;
            }
            // No From value is set, so the animation starts at the Border's current animated
            // height. A leave that arrives mid-expansion reverses from where the Border is instead
            // of jumping.
            ani.To = final_height;
            ani.Duration = TimeSpan.FromSeconds(0.5);
            ani.AutoReverse = false;
            ani.RepeatBehavior = new RepeatBehavior(1);
            border.BeginAnimation(Border.HeightProperty, ani);
        }

        /// <summary>
        /// Mirrors the enter handler, but targets the title grid's height and restores the title
        /// grid's visibility.
        /// </summary>
        private void ComboBox_MouseLeaveAction(object sender, MouseEventArgs e) {
            Border border = sender as Border;
            var ani = new DoubleAnimation();
            double final_height = 0;//This is the height that will animate to

            string tag = border.Tag.ToString();
            switch (tag) {
                case "RecallPreset":
                    final_height = grid_recallPreset_Title.Height;
                    grid_recallPreset_Title.Visibility = Visibility.Visible;
                    grid_recallPreset_List.Visibility = Visibility.Hidden;
                    break;
                case "MuteZone":
                    final_height = grid_muteOutput_Title.Height;
                    grid_muteOutput_Title.Visibility = Visibility.Visible;
                    grid_muteOutput_List.Visibility = Visibility.Hidden;
                    break;
                default:
                    Console.WriteLine("ComboBox_MouseLeaveAction switch param not found. Param was " + tag);
                    break;
            }
            ani.To = final_height;
            ani.Duration = TimeSpan.FromSeconds(0.5);
            ani.AutoReverse = false;
            ani.RepeatBehavior = new RepeatBehavior(1);
            border.BeginAnimation(Border.HeightProperty, ani);
        }
    }
}
