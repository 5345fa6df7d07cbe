// Stands in for the Silverlight plug-in and its HTML page, whose script defines test() and prints what Eval hands it.
using System.Windows;
using System.Windows.Browser;
using SilverlightExample;

var app = new App();
var ui = Deployment.Current.Dispatcher;
bool quit = false;
string shown = null;
HtmlPage.Window.Functions["test"] = _ => Console.WriteLine("page: test()");
// Printing stands in for the browser running the code as script.
HtmlPage.Window.Functions["eval"] = code => Console.WriteLine("page: eval " + code[0]);
app.RaiseStartup();
var page = (MainPage)app.RootVisual;
_ = Task.Run(() =>
{
    string line;
    while ((line = Console.ReadLine()) != null && line != "quit")
    {
        string[] words = line.Split(' ', 3);
        ui.BeginInvoke(() => Act(words));
    }

    ui.BeginInvoke(() => { app.RaiseExit(); quit = true; });
});
ui.Run(() =>
{
    var pb = page.pb;
    string now = $"{page.loadingText.Text}{page.loadingPercentage.Text}  bar {pb.Value} in {pb.Minimum}..{pb.Maximum} {pb.Orientation} {pb.Width}x{pb.Height}{(pb.IsIndeterminate ? " indeterminate" : "")}";
    if (now != shown)
    {
        Console.WriteLine(shown = now);
    }

    return quit;
});

void Act(string[] words)
{
    dynamic element = page.FindName(words[1]);
    string text = words.Length > 2 ? words[2] : "";
    switch (words[0])
    {
        case "click": element.OnClick(); break;
        case "check": element.IsChecked = true; break;
        case "uncheck": element.IsChecked = false; break;
        case "type": element.Type(text); break;
        // Stands in for the page's JavaScript calling the registered object's method.
        case "script": HtmlPage.Call("SilverlightTestSample", words[1], text); break;
    }
}
