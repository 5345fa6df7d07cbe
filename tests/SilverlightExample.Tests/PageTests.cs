/*
 * Tests drive MainPage on the stub Silverlight classes. Each test builds a fresh App and raises
 * startup, which fires Loaded down the page's tree. It then sets controls directly and pumps the
 * shared static dispatcher with Run until a condition holds or time runs out. The page's call to
 * test() is recorded in the script list, so a non-empty list shows that it ran.
 */
using System.Windows;
using System.Windows.Browser;
using Xunit;

namespace SilverlightExample.Tests;

public class PageTests : IDisposable
{
    private readonly List<string> script = [];
    private readonly MainPage page;

    /// <summary>
    /// HtmlPage.Window is static and one test removes test, so it is re-registered each time; the
    /// new App becomes Application.Current, which receives the dispatcher's exceptions.
    /// </summary>
    public PageTests()
    {
        HtmlPage.Window.Functions["test"] = _ => script.Add("test()");
        var app = new App();
        app.RaiseStartup();
        page = (MainPage)app.RootVisual;
    }

    private string Shown => page.loadingText.Text + page.loadingPercentage.Text;

    public void Dispose() => page.btn_stop.OnClick();

    [Fact]
    public void LoadingMovesOneStepATickThenEndsLoaded()
    {
        Run(() => page.pb.Value > 0);
        Assert.Equal("Loading... 3 %", Shown);
        Run(() => script.Count > 0);
        // Pumps for 100 ms more to check that the bar stays at 100 % and that test() is not called
        // again.
        Run(() => false, 100);
        Assert.Equal("Loaded    100 %", Shown);
        Assert.Single(script);
    }

    [Fact]
    public void StopStartAndRestart()
    {
        page.btn_stop.OnClick();
        Run(() => false, 100);
        page.btn_start.OnClick();
        Run(() => page.pb.Value > 0);
        Assert.Equal(3, page.pb.Value);
        page.btn_restart.OnClick();
        Assert.Equal(0, page.pb.Value);
    }

    [Fact]
    public void HorizontalOrVertical()
    {
        page.vertical_btn.IsChecked = true;
        Assert.Equal(30, page.pb.Width);
        page.horizontal_btn.IsChecked = true;
        Assert.Equal((200.0, (bool?)false), (page.pb.Width, page.vertical_btn.IsChecked));
    }

    [Fact]
    public void Indeterminate()
    {
        page.chbIsIndeterminate.IsChecked = true;
        Assert.True(page.pb.IsIndeterminate);
        page.chbIsIndeterminate.IsChecked = false;
        Assert.False(page.pb.IsIndeterminate);
    }

    [Fact]
    public void StepSizeMinimumAndMaximumFromTheirBoxes()
    {
        page.stepSizeInput.Type("10");
        page.maxValue.Type("50");
        page.maxValue.Type("0");
        page.minValue.Type("20");
        page.minValue.Type("50");
        page.stepSizeInput.Type(string.Empty);
        page.btn_restart.OnClick();
        Run(() => page.pb.Value > 20);
        // The second value typed into each box is expected not to stick: max stays 50 and min
        // stays 20.
        Assert.Equal((50.0, 20.0, "Loading... 33 %"), (page.maxValue.Value, page.minValue.Value, Shown));
        Run(() => script.Count > 0);
        Assert.Equal((50.0, "Loaded    100 %"), (page.pb.Value, Shown));
    }

    [Fact]
    public void PageScriptSetsTheStatusText()
    {
        HtmlPage.Call("SilverlightTestSample", "UpdateSilverlightText", "Hello");
        Assert.Equal("Hello", page.loadingText.Text);
    }

    [Fact]
    public void UnhandledErrorReachesThePage()
    {
        // With test gone, ScriptObject.Invoke throws when the page calls it, and eval now records
        // the script it is handed.
        HtmlPage.Window.Functions.Remove("test");
        HtmlPage.Window.Functions["eval"] = code => script.Add((string)code[0]);
        Run(() => script.Count > 0);
        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application ", script[0]);
    }

    private static void Run(Func<bool> done, int milliseconds = 5000)
    {
        // Reaching the deadline ends the pump without failing; the asserts after Run decide the
        // outcome.
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        Deployment.Current.Dispatcher.Run(() => done() || DateTime.Now > end);
    }
}
