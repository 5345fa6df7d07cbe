// Stand-in for Silverlight's browser bridge, System.Windows.Browser.
namespace System.Windows.Browser;

public class ScriptableTypeAttribute : Attribute;

public class ScriptableMemberAttribute : Attribute;

public class ScriptObject
{
    public readonly Dictionary<string, Action<object[]>> Functions = [];

    public void Invoke(string name, params object[] args) =>
        (Functions.TryGetValue(name, out var function) ? function : throw new InvalidOperationException("The page defines no function " + name))(args);
}

public class HtmlWindow : ScriptObject
{
    /// <summary>
    /// Runs no script, only the function stored as eval; Silverlight's Eval evaluates the code in
    /// the browser.
    /// </summary>
    public void Eval(string code) => Invoke("eval", code);
}

public static class HtmlPage
{
    public static readonly HtmlWindow Window = new HtmlWindow();
    private static readonly Dictionary<string, object> scriptable = [];

    public static void RegisterScriptableObject(string scriptKey, object instance) => scriptable[scriptKey] = instance;

    public static object Call(string scriptKey, string method, params object[] args) =>
        scriptable[scriptKey].GetType().GetMethod(method).Invoke(scriptable[scriptKey], args);
}
