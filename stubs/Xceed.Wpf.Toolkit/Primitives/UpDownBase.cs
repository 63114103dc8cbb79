// Stands in for the Xceed WPF Toolkit's common base of its numeric up-down controls: a text box with up/down spin
// buttons, a nullable Value kept within Minimum..Maximum, stepped by Increment, raising Spinned and ValueChanged.
using System;
using System.Globalization;
using System.Numerics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Xceed.Wpf.Toolkit.Core.Input;

namespace Xceed.Wpf.Toolkit.Primitives
{
    public abstract class UpDownBase<T> : ContentControl where T : struct, INumber<T>, IMinMaxValue<T>
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value), typeof(T?), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(nameof(Minimum), typeof(T), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(T.MinValue, OnRangeChanged));
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(nameof(Maximum), typeof(T), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(T.MaxValue, OnRangeChanged));
        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register(nameof(Increment), typeof(T), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(T.One));
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(nameof(ValueChanged), RoutingStrategy.Bubble,
            typeof(RoutedPropertyChangedEventHandler<object>), typeof(UpDownBase<T>));

        private readonly TextBox textBox = new TextBox { BorderThickness = new Thickness(0), VerticalContentAlignment = VerticalAlignment.Center };

        public event EventHandler<SpinEventArgs> Spinned;

        protected UpDownBase()
        {
            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition());
            grid.RowDefinitions.Add(new RowDefinition());
            Grid.SetRowSpan(textBox, 2);
            grid.Children.Add(textBox);
            grid.Children.Add(SpinButton("\u25B2", 0, SpinDirection.Increase));
            grid.Children.Add(SpinButton("\u25BC", 1, SpinDirection.Decrease));
            Content = new Border { BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1), Background = Brushes.White, Child = grid };
            IsTabStop = false;
            textBox.LostKeyboardFocus += (s, e) => CommitText();
            textBox.KeyDown += (s, e) => { if (e.Key == Key.Enter) CommitText(); };
        }

        public T? Value
        {
            get { return (T?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public T Minimum
        {
            get { return (T)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public T Maximum
        {
            get { return (T)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public T Increment
        {
            get { return (T)GetValue(IncrementProperty); }
            set { SetValue(IncrementProperty, value); }
        }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        private RepeatButton SpinButton(string glyph, int row, SpinDirection direction)
        {
            RepeatButton button = new RepeatButton { Content = glyph, FontSize = 7, Width = 16, Padding = new Thickness(0), Focusable = false };
            Grid.SetColumn(button, 1);
            Grid.SetRow(button, row);
            button.Click += (s, e) => Spin(direction);
            return button;
        }

        private void Spin(SpinDirection direction)
        {
            CommitText();
            Spinned?.Invoke(this, new SpinEventArgs(direction));
            T current = Value ?? Clamp(T.Zero);
            SetCurrentValue(ValueProperty, direction == SpinDirection.Increase ? current + Increment : current - Increment);
        }

        private void CommitText()
        {
            string text = textBox.Text.Trim();
            if (text.Length == 0) SetCurrentValue(ValueProperty, null);
            else if (T.TryParse(text, CultureInfo.CurrentCulture, out T parsed)) SetCurrentValue(ValueProperty, parsed);
            ShowValue();
        }

        private void ShowValue()
        {
            textBox.Text = Value.HasValue ? Value.Value.ToString(null, CultureInfo.CurrentCulture) : string.Empty;
        }

        private T Clamp(T value)
        {
            return value < Minimum ? Minimum : value > Maximum ? Maximum : value;
        }

        private static object CoerceValue(DependencyObject d, object value)
        {
            return value == null ? null : ((UpDownBase<T>)d).Clamp((T)value);
        }

        private static void OnRangeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(ValueProperty);
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UpDownBase<T> upDown = (UpDownBase<T>)d;
            upDown.ShowValue();
            upDown.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            if (e.NewFocus == this) textBox.Focus();
        }
    }
}
