// Stand-in for Silverlight's System.Windows.Threading: one UI thread.
using System.Collections.Concurrent;

namespace System.Windows.Threading;

public class Dispatcher
{
    private readonly BlockingCollection<Action> work = [];

    public void BeginInvoke(Action action) => work.Add(action);

    /// <summary>
    /// Run has no Silverlight counterpart: it pumps queued actions on the calling thread until
    /// done() returns true.
    /// </summary>
    public void Run(Func<bool> done)
    {
        while (!done())
        {
            work.TryTake(out Action action, 10);
            try
            {
                action?.Invoke();
            }
            catch (Exception e) when (Application.Current.RaiseUnhandledException(e))
            {
            }
        }
    }
}

public class DispatcherTimer
{
    public TimeSpan Interval;
    public event EventHandler Tick;
    private Timer timer;
    private bool running;

    public void Start()
    {
        running = true;
        timer ??= new Timer(_ => Deployment.Current.Dispatcher.BeginInvoke(() => { if (running) Tick?.Invoke(this, EventArgs.Empty); }));
        timer.Change(Interval, Interval);
    }

    public void Stop()
    {
        running = false;
        timer?.Change(Timeout.Infinite, Timeout.Infinite);
    }
}
