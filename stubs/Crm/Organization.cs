// Stands in for Dynamics CRM 2011: an organization held in memory, read from a data file, and the work of the
// two messages that the web resource sends, RetrieveMultiple of a QueryExpression and Update of an Entity.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using CRM2011UserSettings.CrmSdk;

namespace Crm
{
    public class Organization
    {
        // each entity's <entity> element of the data file, with its attributes and their types, and its records
        readonly Dictionary<string, XElement> metadata = new Dictionary<string, XElement>();
        readonly Dictionary<string, List<Entity>> records = new Dictionary<string, List<Entity>>();

        /// <summary>
        /// Reads the entities of a data file: for each, the type of each attribute
        /// (uniqueidentifier, string, memo, integer, boolean, picklist with its
        /// options, lookup with its target) and its records, whose values stand in
        /// XML attributes or, for XML such as a site map, in a child element.
        /// </summary>
        public static Organization Load(string path)
        {
            Organization organization = new Organization();
            foreach (XElement entity in XDocument.Load(path).Root.Elements("entity"))
            {
                string name = (string)entity.Attribute("name");
                organization.metadata[name] = entity;
                organization.records[name] = new List<Entity>();
                foreach (XElement record in entity.Elements("record"))
                {
                    Entity loaded = new Entity { LogicalName = name, Attributes = new AttributeCollection() };
                    foreach (XAttribute value in record.Attributes())
                        loaded.Attributes.SetItem(value.Name.LocalName, organization.Parse(name, value.Name.LocalName, value.Value));
                    foreach (XElement value in record.Elements())
                        loaded.Attributes.SetItem(value.Name.LocalName, organization.Parse(name, value.Name.LocalName, string.Concat(value.Nodes())));
                    loaded.Id = (Guid)loaded[(string)entity.Attribute("primaryid")];
                    organization.records[name].Add(loaded);
                }
            }
            return organization;
        }

        object Parse(string entityName, string attributeName, string text)
        {
            XElement attribute = Attribute(entityName, attributeName);
            switch ((string)attribute.Attribute("type"))
            {
                case "uniqueidentifier":
                    return Guid.Parse(text);
                case "lookup":
                    return new EntityReference { Id = Guid.Parse(text), LogicalName = (string)attribute.Attribute("target") };
                case "integer":
                    return int.Parse(text, CultureInfo.InvariantCulture);
                case "boolean":
                    return bool.Parse(text);
                case "picklist":
                    return new OptionSetValue { Value = int.Parse(text, CultureInfo.InvariantCulture) };
                default:
                    return text;
            }
        }

        XElement Attribute(string entityName, string attributeName)
        {
            return metadata[entityName].Elements("attribute").Single(a => (string)a.Attribute("name") == attributeName);
        }

        /// <returns>The record of that entity and id, or null where there is none.</returns>
        public Entity Find(string entityName, Guid id)
        {
            List<Entity> entities;
            return records.TryGetValue(entityName, out entities) ? entities.FirstOrDefault(e => e.Id == id) : null;
        }

        /// <summary>
        /// The records of the query's entity with the ColumnSet's attributes; each
        /// LinkEntity joins its from and to attributes, leaves out the records with no
        /// match and adds the linked record's columns as AliasedValue under
        /// alias.attribute.
        /// </summary>
        public EntityCollection RetrieveMultiple(QueryExpression query)
        {
            EntityCollection result = new EntityCollection { Entities = new ObservableCollection<Entity>() };
            foreach (Entity record in records[query.EntityName])
            {
                IEnumerable<Entity[]> joins = new[] { new Entity[0] };
                foreach (LinkEntity link in query.LinkEntities)
                    joins = joins.SelectMany(joined => records[link.LinkToEntityName]
                        .Where(linked => Equals(Key(linked[link.LinkToAttributeName]), Key(record[link.LinkFromAttributeName])))
                        .Select(linked => joined.Concat(new[] { linked }).ToArray()));
                foreach (Entity[] joined in joins)
                {
                    Entity row = new Entity { LogicalName = record.LogicalName, Id = record.Id, Attributes = new AttributeCollection(), FormattedValues = new FormattedValueCollection() };
                    Add(row, record, query.ColumnSet, null);
                    for (int i = 0; i < joined.Length; i++)
                        Add(row, joined[i], query.LinkEntities[i].Columns, query.LinkEntities[i]);
                    result.Entities.Add(row);
                }
            }
            return result;
        }

        /// <summary>Sets the target's attributes on the record of its LogicalName and Id.</summary>
        public void Update(Entity target)
        {
            Entity record = Find(target.LogicalName, target.Id);
            if (record == null)
                throw new KeyNotFoundException(string.Format("{0} With Id = {1} Does Not Exist", target.LogicalName, target.Id));
            foreach (CRM2011UserSettings.CrmSdk.KeyValuePair<string, object> attribute in target.Attributes)
                record.Attributes.SetItem(attribute.Key, attribute.Value);
        }

        // the columns of a record, with their formatted values; a lookup carries the name of the record it refers to
        void Add(Entity row, Entity record, ColumnSet columns, LinkEntity link)
        {
            foreach (string column in columns.Columns.Where(c => record[c] != null))
            {
                string key = link == null ? column : link.EntityAlias + "." + column;
                object value = record[column];
                EntityReference reference = value as EntityReference;
                if (reference != null)
                    value = new EntityReference { Id = reference.Id, LogicalName = reference.LogicalName, Name = (string)Find(reference.LogicalName, reference.Id)[(string)metadata[reference.LogicalName].Attribute("primaryname")] };
                row.Attributes.SetItem(key, link == null ? value : new AliasedValue { AttributeLogicalName = column, EntityLogicalName = record.LogicalName, Value = value });
                string formatted = Format(record.LogicalName, column, value);
                if (formatted != null)
                    row.FormattedValues.SetItem(key, formatted);
            }
        }

        // a boolean as Yes or No, an option set as its label, a whole number as its digits
        string Format(string entityName, string attributeName, object value)
        {
            OptionSetValue option = value as OptionSetValue;
            if (value is bool)
                return (bool)value ? "Yes" : "No";
            if (value is int)
                return ((int)value).ToString(CultureInfo.InvariantCulture);
            if (option == null)
                return null;
            return Attribute(entityName, attributeName).Elements("option").Where(o => (int)o.Attribute("value") == option.Value).Select(o => (string)o.Attribute("label")).FirstOrDefault();
        }

        static object Key(object value)
        {
            EntityReference reference = value as EntityReference;
            return reference != null ? reference.Id : value;
        }
    }
}
