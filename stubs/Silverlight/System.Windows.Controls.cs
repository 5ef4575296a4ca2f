// Stands in for Silverlight 5 (System.Windows.Controls, with the SDK's DataGrid and Label and the toolkit's Separator):
// the controls of the web resource's page, with the behaviour that its code relies on. Layout and look are not rebuilt.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
    }

    public class UserControl : Control
    {
        public UIElement Content { get; set; }
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel
    {
    }

    public class Label : ContentControl
    {
    }

    public class Button : ButtonBase
    {
    }

    public class CheckBox : ButtonBase
    {
        public bool? IsChecked { get; set; } = false;

        internal override void OnClick()
        {
            IsChecked = IsChecked != true;
            base.OnClick();
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class Image : FrameworkElement
    {
    }

    public class Separator : Control
    {
    }

    /// <summary>
    /// Carries no AddedItems or RemovedItems here, unlike Silverlight's.
    /// </summary>
    public class SelectionChangedEventArgs : RoutedEventArgs
    {
    }

    public class ComboBox : Control
    {
        IEnumerable itemsSource;
        object selectedItem;

        public List<object> Items { get; } = new List<object>();

        public string DisplayMemberPath { get; set; }

        public string SelectedValuePath { get; set; }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set
            {
                // Items are copied once from the source here, so later changes to an observable
                // source are not shown as in Silverlight, and a null source throws instead of
                // clearing the list.
                if (value == itemsSource)
                    return;
                itemsSource = value;
                Items.Clear();
                Items.AddRange(value.Cast<object>());
                if (!Items.Contains(selectedItem))
                    SelectedItem = null;
            }
        }

        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (Equals(value, selectedItem))
                    return;
                selectedItem = value;
                if (SelectionChanged != null)
                    SelectionChanged(this, new SelectionChangedEventArgs());
            }
        }

        public int SelectedIndex
        {
            get { return Items.IndexOf(selectedItem); }
            set { SelectedItem = value >= 0 && value < Items.Count ? Items[value] : null; }
        }

        public object SelectedValue
        {
            get { return Binding.ValueOf(selectedItem, SelectedValuePath); }
            set { SelectedItem = Items.FirstOrDefault(item => Equals(Binding.ValueOf(item, SelectedValuePath), value)); }
        }

        // the text that the list shows for an item
        internal string Show(object item)
        {
            return Convert.ToString(Binding.ValueOf(item, DisplayMemberPath));
        }
    }

    public class DataGrid : Control
    {
        IEnumerable itemsSource;
        internal List<DataGridRow> Rows = new List<DataGridRow>();
        internal List<DataGridColumnHeader> Headers;

        public ObservableCollection<DataGridColumn> Columns { get; } = new ObservableCollection<DataGridColumn>();

        public event EventHandler<DataGridRowEventArgs> LoadingRow;

        /// <summary>
        /// Never raised by this stub; Silverlight raises it when the selected row changes.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set
            {
                if (value == itemsSource)
                    return;
                itemsSource = value;
                if (Headers == null)
                    Headers = Columns.Select(column => new DataGridColumnHeader(column)).ToList();
                Rows.Clear();
                // Every row is built and gets LoadingRow at once here, where Silverlight's grid
                // builds rows only as they come into view.
                foreach (object item in value)
                {
                    DataGridRow row = new DataGridRow { DataContext = item };
                    foreach (DataGridColumn column in Columns)
                    {
                        column.OwningGrid = this;
                        row.Cells.Add(column.GenerateElement(item));
                    }
                    Rows.Add(row);
                    if (LoadingRow != null)
                        LoadingRow(this, new DataGridRowEventArgs(row));
                }
            }
        }
    }

    public abstract class DataGridColumn
    {
        internal DataGrid OwningGrid;

        public object Header { get; set; }

        public Style HeaderStyle { get; set; }

        public FrameworkElement GetCellContent(DataGridRow dataGridRow)
        {
            return dataGridRow.Cells[OwningGrid.Columns.IndexOf(this)];
        }

        public FrameworkElement GetCellContent(object dataItem)
        {
            DataGridRow row = OwningGrid == null ? null : OwningGrid.Rows.FirstOrDefault(r => r.DataContext == dataItem);
            return row == null ? null : GetCellContent(row);
        }

        internal abstract FrameworkElement GenerateElement(object dataItem);
    }

    public class DataGridTemplateColumn : DataGridColumn
    {
        public DataTemplate CellTemplate { get; set; }

        internal override FrameworkElement GenerateElement(object dataItem)
        {
            FrameworkElement cell = (FrameworkElement)CellTemplate.LoadContent();
            cell.DataContext = dataItem;
            return cell;
        }
    }

    public class DataGridTextColumn : DataGridColumn
    {
        public Binding Binding { get; set; }

        internal override FrameworkElement GenerateElement(object dataItem)
        {
            // The cell text is read once here; Silverlight's binding follows later changes of a
            // notifying item.
            return new TextBlock { Text = Convert.ToString(Binding.ValueOf(dataItem, Binding.Path)), DataContext = dataItem };
        }
    }

    public class DataGridRow : Control
    {
        internal List<FrameworkElement> Cells = new List<FrameworkElement>();
    }

    public class DataGridRowEventArgs : EventArgs
    {
        public DataGridRowEventArgs(DataGridRow dataGridRow)
        {
            Row = dataGridRow;
        }

        public DataGridRow Row { get; private set; }
    }
}

namespace System.Windows.Controls.Primitives
{
    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;

        internal virtual void OnClick()
        {
            if (Click != null)
                Click(this, new RoutedEventArgs());
        }
    }

    public class DataGridColumnHeader : ContentControl
    {
        internal DataGridColumnHeader(DataGridColumn column)
        {
            Content = column.Header;
            if (column.HeaderStyle != null)
                foreach (Setter setter in column.HeaderStyle.Setters)
                    GetType().GetProperty(setter.Property).SetValue(this, setter.Value);
            if (ContentTemplate != null)
                Content = ContentTemplate.LoadContent();
        }

        public DataTemplate ContentTemplate { get; set; }
    }
}

namespace System.Windows.Data
{
    public class Binding
    {
        public Binding(string path)
        {
            Path = path;
        }

        public string Path { get; set; }

        // the value at the path of an item; the item itself where there is no path
        internal static object ValueOf(object item, string path)
        {
            // A path here can only be one property name; Silverlight's Binding also follows dotted
            // paths.
            return item == null || string.IsNullOrEmpty(path) ? item : item.GetType().GetProperty(path).GetValue(item);
        }
    }
}
