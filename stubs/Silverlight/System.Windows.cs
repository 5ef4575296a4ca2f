// Stands in for Silverlight 5 (System.Windows): the application and its elements, as the web resource uses them.
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Markup;
using System.Xml.Linq;

namespace System.Windows
{
    public class DependencyObject
    {
        public Threading.Dispatcher Dispatcher
        {
            get { return Threading.Dispatcher.Current; }
        }
    }

    public class UIElement : DependencyObject
    {
    }

    public class FrameworkElement : UIElement
    {
        // the named elements of the XAML that built this element
        internal Dictionary<string, object> Names = new Dictionary<string, object>();

        public string Name { get; set; }

        public object DataContext { get; set; }

        public event RoutedEventHandler Loaded;

        public object FindName(string name)
        {
            object element;
            Names.TryGetValue(name, out element);
            return element;
        }

        internal void OnLoaded()
        {
            if (Loaded != null)
                Loaded(this, new RoutedEventArgs());
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class StartupEventArgs : EventArgs
    {
    }

    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public event EventHandler<StartupEventArgs> Startup;

        internal void OnStartup()
        {
            if (Startup != null)
                Startup(this, new StartupEventArgs());
        }

        /// <summary>
        /// Builds the component from the XAML that an assembly holds,
        /// located as "/AssemblyName;component/Page.xaml".
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(new[] { ";component/" }, 2, StringSplitOptions.None);
            using (Stream xaml = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]))
            {
                XamlReader.Load((FrameworkElement)component, XDocument.Load(xaml).Root);
            }
        }
    }

    public class DataTemplate : DependencyObject
    {
        internal Func<object> Build;

        public DependencyObject LoadContent()
        {
            return (DependencyObject)Build();
        }
    }

    public class Style
    {
        /// <summary>
        /// TargetType is a string in this stub, unlike Silverlight, where it is a Type.
        /// </summary>
        public string TargetType { get; set; }

        public List<Setter> Setters { get; } = new List<Setter>();
    }

    public class Setter
    {
        /// <summary>
        /// Property is a string in this stub, unlike Silverlight, where it is a DependencyProperty.
        /// </summary>
        public string Property { get; set; }

        public object Value { get; set; }
    }
}
