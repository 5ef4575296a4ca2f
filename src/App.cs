/*
 * Registers a Startup handler that shows a new MainPage as the application's RootVisual once
 * Startup is raised.
 */
using System.Windows;

namespace CRM2011UserSettings
{
    public class App : Application
    {
        public App()
        {
            this.Startup += this.Application_Startup;
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new MainPage();
        }
    }
}
