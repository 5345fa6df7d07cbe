// Stand-in for Silverlight's System.Windows.Controls: the elements that the page uses.
namespace System.Windows.Controls;

public enum Orientation { Horizontal, Vertical }

public class UserControl : FrameworkElement
{
    public UIElement Content;
    internal override IEnumerable<UIElement> Parts => [Content];
}

public class StackPanel : FrameworkElement
{
    public readonly List<UIElement> Children = [];
    internal override IEnumerable<UIElement> Parts => Children;
}

public class TextBlock : FrameworkElement
{
    public string Text;
}

public class Button : FrameworkElement
{
    public event RoutedEventHandler Click;

    public void OnClick() => Click?.Invoke(this, new RoutedEventArgs());
}

public class ToggleButton : FrameworkElement
{
    public event RoutedEventHandler Checked, Unchecked;

    public bool? IsChecked
    {
        get;
        set
        {
            // Raises Checked or Unchecked on every set, even when the value is unchanged;
            // Silverlight raises them only when the state changes.
            field = value;
            (value == true ? Checked : Unchecked)?.Invoke(this, new RoutedEventArgs());
        }
    } = false;
}

public class RadioButton : ToggleButton;

public class CheckBox : ToggleButton;
