// Stands in for the Xceed WPF Toolkit's numeric up-down controls (DoubleUpDown, IntegerUpDown, DecimalUpDown),
// their spin event arguments and the toolkit's XAML namespace mapping.
using System;
using System.Windows.Markup;
using Xceed.Wpf.Toolkit.Core.Input;
using Xceed.Wpf.Toolkit.Primitives;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class DoubleUpDown : UpDownBase<double> { }

    public class IntegerUpDown : UpDownBase<int> { }

    public class DecimalUpDown : UpDownBase<decimal> { }

    public class SpinEventArgs : EventArgs
    {
        public SpinEventArgs(SpinDirection direction) { Direction = direction; }

        public SpinDirection Direction { get; }
    }
}

namespace Xceed.Wpf.Toolkit.Core.Input
{
    public enum SpinDirection { Increase, Decrease }
}
