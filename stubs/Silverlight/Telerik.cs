// Stand-in for Telerik.Windows.Controls.
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls;

public abstract class RangeBase : FrameworkElement
{
    public double SmallChange, LargeChange;
    public event EventHandler<RoutedPropertyChangedEventArgs<double>> ValueChanged;

    public double Minimum { get; set { field = value; Value = Value; } }
    public double Maximum { get; set { field = value; Value = Value; } } = 100;

    public double Value
    {
        get;
        set
        {
            double old = field;
            field = Math.Clamp(value, Minimum, Maximum);
            if (field != old)
            {
                ValueChanged?.Invoke(this, new RoutedPropertyChangedEventArgs<double> { OldValue = old });
            }
        }
    }
}

public class RadProgressBar : RangeBase
{
    public Orientation Orientation;
    public bool IsIndeterminate;
}

public class RadNumericUpDown : RangeBase
{
    public readonly NumberFormatInfo NumberFormatInfo = new NumberFormatInfo();
    private bool cleared;

    public string ContentText => cleared ? string.Empty : Value.ToString("N", NumberFormatInfo);

    // The user's typing: no text clears the box.
    public void Type(string text)
    {
        double number = 0;
        if (text == string.Empty || double.TryParse(text, NumberStyles.Number, NumberFormatInfo, out number))
        {
            // Empty text sets Value to 0 and blanks ContentText; Telerik's RadNumericUpDown has a
            // nullable Value, which clearing sets to null.
            cleared = text == string.Empty;
            Value = number;
        }
    }
}
