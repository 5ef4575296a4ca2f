namespace CRM2011UserSettings.CrmSdk
{
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>
    /// Reads and writes the key and value collections of the
    /// Organization service (parameters, attributes and
    /// formatted values) by their keys.
    /// </summary>
    public static class CollectionExtensions
    {
        /// <returns>
        /// The value held under the key, or the default of its type
        /// when the collection holds no such key.
        /// </returns>
        public static TValue GetItem<TKey, TValue>(this ObservableCollection<KeyValuePair<TKey, TValue>> collection, TKey key)
        {
            KeyValuePair<TKey, TValue> pair = collection.FirstOrDefault(p => Equals(p.Key, key));
            return pair == null ? default(TValue) : pair.Value;
        }

        public static void SetItem<TKey, TValue>(this ObservableCollection<KeyValuePair<TKey, TValue>> collection, TKey key, TValue value)
        {
            KeyValuePair<TKey, TValue> pair = collection.FirstOrDefault(p => Equals(p.Key, key));
            if (pair == null)
                collection.Add(new KeyValuePair<TKey, TValue> { Key = key, Value = value });
            else
                pair.Value = value;
        }
    }

    public partial class Entity
    {
        public object this[string attributeName]
        {
            get { return Attributes.GetItem(attributeName); }
        }

        public T GetAttributeValue<T>(string attributeLogicalName)
        {
            object value = Attributes.GetItem(attributeLogicalName);
            return value == null ? default(T) : (T)value;
        }
    }

    public partial class OrganizationRequest
    {
        public object this[string key]
        {
            get { return Parameters.GetItem(key); }
            set { Parameters.SetItem(key, value); }
        }
    }

    public partial class OrganizationResponse
    {
        public object this[string key]
        {
            get { return Results.GetItem(key); }
            set { Results.SetItem(key, value); }
        }
    }
}
