// Stands in for HorizontalToggleSwitch of the ToggleSwitch control library: an on/off switch with a bool IsChecked,
// Checked/Unchecked routed events raised on every change, toggled by a mouse click, drawn in code.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ToggleSwitch
{
    public class HorizontalToggleSwitch : ContentControl
    {
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register(nameof(IsChecked), typeof(bool),
            typeof(HorizontalToggleSwitch), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsCheckedChanged));
        public static readonly RoutedEvent CheckedEvent = EventManager.RegisterRoutedEvent(nameof(Checked), RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(HorizontalToggleSwitch));
        public static readonly RoutedEvent UncheckedEvent = EventManager.RegisterRoutedEvent(nameof(Unchecked), RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(HorizontalToggleSwitch));

        private readonly Border track = new Border { Width = 60, Height = 24, CornerRadius = new CornerRadius(12), BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1) };
        private readonly Ellipse thumb = new Ellipse { Width = 18, Height = 18, Margin = new Thickness(2, 0, 2, 0), Fill = Brushes.White, Stroke = Brushes.Gray };
        private readonly TextBlock label = new TextBlock { FontSize = 10, Margin = new Thickness(6, 0, 6, 0), VerticalAlignment = VerticalAlignment.Center };

        public HorizontalToggleSwitch()
        {
            Grid grid = new Grid();
            grid.Children.Add(label);
            grid.Children.Add(thumb);
            track.Child = grid;
            Content = track;
            Cursor = Cursors.Hand;
            IsEnabledChanged += (s, e) => Opacity = IsEnabled ? 1.0 : 0.5;
            UpdateLook();
        }

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public event RoutedEventHandler Checked
        {
            add { AddHandler(CheckedEvent, value); }
            remove { RemoveHandler(CheckedEvent, value); }
        }

        public event RoutedEventHandler Unchecked
        {
            add { AddHandler(UncheckedEvent, value); }
            remove { RemoveHandler(UncheckedEvent, value); }
        }

        private static void OnIsCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HorizontalToggleSwitch toggle = (HorizontalToggleSwitch)d;
            toggle.UpdateLook();
            toggle.RaiseEvent(new RoutedEventArgs((bool)e.NewValue ? CheckedEvent : UncheckedEvent, toggle));
        }

        /// <summary>
        /// The colours and the "ON"/"OFF" texts are fixed in this stub, whereas the library takes
        /// them from settable properties such as CheckedContent and UncheckedContent.
        /// </summary>
        private void UpdateLook()
        {
            bool on = IsChecked;
            track.Background = on ? Brushes.SteelBlue : Brushes.LightGray;
            thumb.HorizontalAlignment = on ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            label.HorizontalAlignment = on ? HorizontalAlignment.Left : HorizontalAlignment.Right;
            label.Foreground = on ? Brushes.White : Brushes.Black;
            label.Text = on ? "ON" : "OFF";
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            Focus();
            CaptureMouse();
            e.Handled = true;
        }

        /// <summary>
        /// A click released inside the switch is the only way to toggle it in this stub, whereas in
        /// the library the thumb can also be dragged across.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (!IsMouseCaptured) return;
            ReleaseMouseCapture();
            if (new Rect(RenderSize).Contains(e.GetPosition(this))) SetCurrentValue(IsCheckedProperty, !IsChecked);
            e.Handled = true;
        }
    }
}
