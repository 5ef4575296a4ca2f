// Stands in for the Silverlight 5 plug-in: it starts the web resource's application, shows its page
// as text and takes the user's actions as lines of text.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace System.Windows.Interop
{
    public static class SilverlightHost
    {
        static readonly TimeSpan quiet = TimeSpan.FromMilliseconds(200);

        /// <summary>
        /// Raises the application's Startup, shows its RootVisual, then takes
        /// the user's actions from the input until it ends. The page is
        /// printed when it has settled at the start and after each action.
        /// </summary>
        public static void Run(Application application, TextReader input, TextWriter output)
        {
            // the package's own files are read from beside its assembly, as from its XAP
            Directory.SetCurrentDirectory(Path.GetDirectoryName(application.GetType().Assembly.Location));
            Dispatcher dispatcher = Dispatcher.Current;
            dispatcher.BeginInvoke(() =>
            {
                application.OnStartup();
                ((FrameworkElement)application.RootVisual).OnLoaded();
            });
            dispatcher.RunUntilSettled(quiet);
            FrameworkElement page = (FrameworkElement)application.RootVisual;
            Print(page, output);
            for (string line = input.ReadLine(); line != null; line = input.ReadLine())
            {
                Action act = Input.UserInput.Find(page, line);
                if (act == null)
                {
                    output.WriteLine("The page has nothing for: " + line);
                    continue;
                }
                dispatcher.BeginInvoke(act);
                dispatcher.RunUntilSettled(quiet);
                Print(page, output);
            }
        }

        internal static IEnumerable<FrameworkElement> Elements(FrameworkElement element)
        {
            yield return element;
            IEnumerable<UIElement> children = element is Panel ? ((Panel)element).Children
                : element is UserControl ? new[] { ((UserControl)element).Content } : new UIElement[0];
            foreach (FrameworkElement child in children)
                foreach (FrameworkElement descendant in Elements(child))
                    yield return descendant;
        }

        static void Print(FrameworkElement page, TextWriter output)
        {
            foreach (FrameworkElement element in Elements(page).Where(e => e.Name != null))
            {
                ComboBox combo = element as ComboBox;
                DataGrid grid = element as DataGrid;
                TextBlock text = element as TextBlock;
                if (combo != null)
                    output.WriteLine("{0}: {1}  ({2})", combo.Name, combo.Show(combo.SelectedItem), string.Join(" | ", combo.Items.Select(combo.Show)));
                else if (text != null)
                    output.WriteLine("{0}: {1}", text.Name, text.Text);
                else if (grid != null)
                {
                    output.WriteLine(grid.Name + ":");
                    if (grid.Headers != null)
                        output.WriteLine("  " + Show(grid.Headers.Select(header => header.Content).ToList()));
                    foreach (DataGridRow row in grid.Rows)
                        output.WriteLine("  " + Show(row.Cells.Cast<object>().ToList()));
                }
            }
            output.WriteLine();
        }

        // a row as "[x] Full Name | Business Unit"
        static string Show(List<object> cells)
        {
            return Show(cells[0]) + " " + string.Join(" | ", cells.Skip(1).Select(Show));
        }

        static string Show(object cell)
        {
            CheckBox box = cell as CheckBox;
            TextBlock text = cell as TextBlock;
            return box != null ? (box.IsChecked == true ? "[x]" : "[ ]") : text != null ? text.Text : Convert.ToString(cell);
        }
    }
}

namespace System.Windows.Input
{
    /// <summary>
    /// The user's actions on the page: "click NAME" (a button), "tick N"
    /// (the check box of the grid's row N, from 1), "tick all" (the grid's
    /// header check box) and "choose NAME TEXT" (the item of a list that
    /// shows TEXT).
    /// </summary>
    public static class UserInput
    {
        /// <returns>The action, or null where the page has nothing that the line names.</returns>
        internal static Action Find(FrameworkElement page, string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 3);
            if (words[0] == "click" && words.Length == 2)
                return Click(page.FindName(words[1]) as Button);
            if (words[0] == "tick" && words.Length == 2)
            {
                DataGrid grid = Interop.SilverlightHost.Elements(page).OfType<DataGrid>().FirstOrDefault();
                int row;
                if (grid == null || grid.Headers == null)
                    return null;
                if (words[1] == "all")
                    return Click(grid.Headers[0].Content as CheckBox);
                return int.TryParse(words[1], out row) && row >= 1 && row <= grid.Rows.Count ? Click(grid.Rows[row - 1].Cells[0] as CheckBox) : null;
            }
            ComboBox combo = words.Length == 3 && words[0] == "choose" ? page.FindName(words[1]) as ComboBox : null;
            object item = combo == null ? null : combo.Items.FirstOrDefault(i => combo.Show(i) == words[2]);
            return item == null ? null : (Action)(() => combo.SelectedItem = item);
        }

        static Action Click(ButtonBase button)
        {
            return button == null ? null : (Action)button.OnClick;
        }
    }
}
