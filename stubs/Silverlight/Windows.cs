// Stand-in for Silverlight's System.Windows.
using System.Reflection;
using System.Windows.Threading;

namespace System.Windows;

public class Application
{
    public static Application Current;
    public UIElement RootVisual;
    public event EventHandler<StartupEventArgs> Startup;
    public event EventHandler Exit;
    public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

    public Application() => Current = this;

    public void RaiseStartup()
    {
        Startup?.Invoke(this, new StartupEventArgs());
        (RootVisual as FrameworkElement)?.RaiseLoaded();
    }

    public void RaiseExit() => Exit?.Invoke(this, EventArgs.Empty);

    public bool RaiseUnhandledException(Exception exception)
    {
        var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
        UnhandledException?.Invoke(this, args);
        return args.Handled;
    }
}

public class StartupEventArgs : EventArgs;

public class ApplicationUnhandledExceptionEventArgs : EventArgs
{
    public Exception ExceptionObject;
    public bool Handled;
}

public class Deployment
{
    public static readonly Deployment Current = new Deployment();
    public readonly Dispatcher Dispatcher = new Dispatcher();
}

public class UIElement;

public class FrameworkElement : UIElement
{
    public double Width, Height;
    public event RoutedEventHandler Loaded;
    internal virtual IEnumerable<UIElement> Parts => [];

    /// <summary>
    /// FindName here reads a non-public field of the element's own type by that name and gives null
    /// if there is none; Silverlight looks the name up in the XAML namescope.
    /// </summary>
    public object FindName(string name) => GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(this);

    internal void RaiseLoaded()
    {
        Loaded?.Invoke(this, new RoutedEventArgs());
        foreach (FrameworkElement part in Parts)
        {
            part.RaiseLoaded();
        }
    }
}

public class RoutedEventArgs : EventArgs;

public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

public class RoutedPropertyChangedEventArgs<T> : RoutedEventArgs
{
    public T OldValue;
}
