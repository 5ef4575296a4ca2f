// Stands in for Dynamics CRM 2011 and the page that hosts the web resource: starts the Organization service on
// loopback with the organization of a data file, gives the page Xrm.Page.context, and hands the web resource's App
// to the Silverlight plug-in, which takes the user's actions from standard input.
using System;
using System.IO;
using System.Windows.Browser;
using System.Windows.Interop;
using CRM2011UserSettings;

namespace Crm
{
    public static class Program
    {
        /// <summary>Settings: --port N (5555 where not given) and --data FILE (organization.xml beside the program).</summary>
        public static void Main(string[] args)
        {
            int port = 5555;
            string data = Path.Combine(AppContext.BaseDirectory, "organization.xml");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port")
                    port = int.Parse(args[i + 1]);
                else if (args[i] == "--data")
                    data = Path.GetFullPath(args[i + 1]);
            }
            Run(Organization.Load(data), port, Console.In, Console.Out);
        }

        public static void Run(Organization organization, int port, TextReader input, TextWriter output)
        {
            using (OrganizationService service = new OrganizationService(organization, port))
            {
                ScriptObject context = new ScriptObject();
                context.SetProperty("getServerUrl", new Func<string>(() => service.ServerUrl));
                ScriptObject page = new ScriptObject();
                page.SetProperty("context", context);
                ScriptObject xrm = new ScriptObject();
                xrm.SetProperty("Page", page);
                HtmlPage.Window.SetProperty("Xrm", xrm);
                SilverlightHost.Run(new App(), input, output);
            }
        }
    }
}
