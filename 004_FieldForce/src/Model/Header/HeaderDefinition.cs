/*
 * Grid placement and prefix settings shared by every header definition. The XML constructor reads
 * Row, RowSpan, Column, ColumnSpan, the two alignments, Margin and Prefix, using defaults for
 * missing attributes. The parameterless constructor sets spans of 1, Stretch alignment and an
 * empty Prefix. It leaves Row, Column and Margin at their type defaults.
 */
using FieldForce.Core;
using System.Xml.Linq;

namespace FieldForce.Model.Header
{
    public abstract class HeaderDefinition
    {
        protected HeaderDefinition(XElement configuration)
        {
            Row = configuration.AttributeValue("Row", 0);
            RowSpan = configuration.AttributeValue("RowSpan", 1);
            // Column defaults to -1 when read from XML, but to 0 from the parameterless
            // constructor.
            Column = configuration.AttributeValue("Column", -1);
            ColumnSpan = configuration.AttributeValue("ColumnSpan", 1);
            HorizontalAlignment = configuration.AttributeValue("HorizontalAlignment", HorizontalAlignment.Stretch);
            VerticalAlignment = configuration.AttributeValue("VerticalAlignment", VerticalAlignment.Stretch);
            // Margin goes through Thickness.Parse with no default value passed to AttributeValue.
            Margin = Thickness.Parse(configuration.AttributeValue("Margin"));
            Prefix = configuration.AttributeValue("Prefix");
        }
        protected HeaderDefinition()
        {
            RowSpan = 1;
            ColumnSpan = 1;
            HorizontalAlignment = HorizontalAlignment.Stretch;
            VerticalAlignment = VerticalAlignment.Stretch;
            Prefix = string.Empty;
        }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }

        public Thickness Margin { get; set; }

        public int Column { get; set; }

        public int ColumnSpan { get; set; }

        public int Row { get; set; }

        public int RowSpan { get; set; }

        public string Prefix { get; set; }
    }
}
