// Stands in for Silverlight 5 (System.Windows.Browser): the script objects of the page that hosts the plug-in.
using System.Collections.Generic;

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static ScriptObject Window { get; } = new ScriptObject();
    }

    /// <summary>
    /// A script object of the hosting page: the properties that its host
    /// sets, functions (delegates) among them.
    /// </summary>
    public class ScriptObject
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object GetProperty(string name)
        {
            object value;
            properties.TryGetValue(name, out value);
            return value;
        }

        public void SetProperty(string name, object value)
        {
            properties[name] = value;
        }

        public object Invoke(string name, params object[] args)
        {
            Delegate function = GetProperty(name) as Delegate;
            if (function == null)
                throw new InvalidOperationException("\"" + name + "\" is not a function of the script object.");
            return function.DynamicInvoke(args);
        }
    }
}
