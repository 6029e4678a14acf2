/*
 * Reads one data item of a form action from XML, pairing a data source with a value plus two merge
 * flags.
 */
using FieldForce.Core;
using System.Xml.Linq;

namespace FieldForce.Model
{
    public class FormActionDataItem
    {
        public FormActionDataItem(XElement definition)
        {
            DataSource = definition.AttributeValue("DataSource");
            Value = definition.AttributeValue("Value");
            // Merge defaults to true and OnlyIfEmpty defaults to false when their attributes are
            // absent.
            Merge = definition.AttributeValue("Merge", true);
            OnlyIfEmpty = definition.AttributeValue("OnlyIfEmpty", false);
        }
        public string DataSource { get; }
        public string Value { get; }
        public bool Merge { get; }
        public bool OnlyIfEmpty { get; }
    }
}
