// Stands in for Silverlight 5 (System.Windows.Markup): builds a page's elements from its XAML.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using System.Xml.Linq;

namespace System.Windows.Markup
{
    public static class XamlReader
    {
        static readonly XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>
        /// Fills the component from the root element of its XAML; the event
        /// handlers that the XAML names are the component's own methods.
        /// </summary>
        internal static void Load(FrameworkElement component, XElement root)
        {
            Fill(component, root, component, component.Names);
        }

        static object Build(XElement element, object component, Dictionary<string, object> names)
        {
            Type type = TypeOf(element.Name);
            if (type == typeof(string))
                return element.Value;
            if (type == typeof(DataTemplate))
            {
                XElement content = element.Elements().Single();
                return new DataTemplate { Build = () => Build(content, component, new Dictionary<string, object>()) };
            }
            object target = Activator.CreateInstance(type);
            Fill(target, element, component, names);
            return target;
        }

        static void Fill(object target, XElement element, object component, Dictionary<string, object> names)
        {
            Type type = target.GetType();
            // Attributes that name no event, no x:Name and no Binding or string-settable property
            // are skipped in this stub, values are never converted to other property types, and a
            // {Binding} keeps all its text as the path, unlike Silverlight, which converts values,
            // reads binding settings and rejects unknown attributes.
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                EventInfo handler = type.GetEvent(attribute.Name.LocalName);
                PropertyInfo property = type.GetProperty(attribute.Name.LocalName);
                if (attribute.Name == x + "Name")
                {
                    ((FrameworkElement)target).Name = attribute.Value;
                    names[attribute.Value] = target;
                }
                else if (handler != null)
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                else if (property != null && property.PropertyType == typeof(Binding))
                    property.SetValue(target, new Binding(attribute.Value.Substring("{Binding ".Length).TrimEnd('}')));
                else if (property != null && property.PropertyType.IsAssignableFrom(typeof(string)))
                    property.SetValue(target, attribute.Value);
            }
            foreach (XElement child in element.Elements())
            {
                string[] owned = child.Name.LocalName.Split('.');
                if (owned.Length == 2)
                {
                    // a property element, such as DataGrid.Columns
                    PropertyInfo property = type.GetProperty(owned[1]);
                    IList list = property.GetValue(target) as IList;
                    foreach (XElement value in child.Elements())
                        if (list != null)
                            list.Add(Build(value, component, names));
                        else
                            property.SetValue(target, Build(value, component, names));
                }
                else
                    AddContent(target, Build(child, component, names));
            }
        }

        // panels hold children, lists items and styles setters; other elements their content
        static void AddContent(object target, object content)
        {
            // Content goes to the first of these fixed collections that the element has, unlike
            // Silverlight, which uses the type's ContentProperty attribute.
            foreach (string name in new[] { "Children", "Items", "Setters" })
            {
                PropertyInfo collection = target.GetType().GetProperty(name);
                if (collection != null)
                {
                    ((IList)collection.GetValue(target)).Add(content);
                    return;
                }
            }
            target.GetType().GetProperty("Content").SetValue(target, content);
        }

        static Type TypeOf(XName name)
        {
            if (name.NamespaceName.StartsWith("clr-namespace:"))
                return TypeIn(name.NamespaceName.Substring("clr-namespace:".Length).Split(';')[0], name.LocalName);
            return TypeIn("System.Windows.Controls", name.LocalName) ?? TypeIn("System.Windows", name.LocalName);
        }

        static Type TypeIn(string clrNamespace, string name)
        {
            return typeof(XamlReader).Assembly.GetType(clrNamespace + "." + name) ?? Type.GetType(clrNamespace + "." + name);
        }
    }
}
