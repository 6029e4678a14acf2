/*
 * Parses a Layout XML element into a grid: row and column sizes, visual settings, and header
 * definitions built from the child elements in document order. Nested Layout elements recurse into
 * this same constructor. After building the list, it clamps each header's span to the grid,
 * switches labels off when there is no field header, and fills in columns left at -1. CreateButton
 * builds a fixed button layout in code instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using FieldForce.Core;

namespace FieldForce.Model.Header
{
    public class LayoutDefinition : HeaderDefinition
    {
        /// <summary>
        /// Gives one auto-sized row and one star column, and leaves Headers null until a caller
        /// sets it.
        /// </summary>
        public LayoutDefinition()
        {
            Rows = new HeaderRowDefinition[] { new HeaderRowDefinition { Height = 1, Unit = Unit.Auto } };
            Columns = new HeaderColumnDefinition[] { new HeaderColumnDefinition { Width = 1, Unit = Unit.Star } };
        }

        /// <summary>
        /// enableButtons decides whether ScriptButton elements are kept. fontSize is the fallback
        /// size. Both are passed down to nested layouts.
        /// </summary>
        public LayoutDefinition(XElement headerConfiguration, bool enableButtons = false, float fontSize = 20) : base(headerConfiguration)
        {
            ShowLabels = headerConfiguration.AttributeValue("ShowLabels", true);
            Background = headerConfiguration.AttributeValue("Background");
            Border = headerConfiguration.AttributeValue("Border");
            BorderThickness = Thickness.Parse(headerConfiguration.AttributeValue("BorderThickness"));
            Padding = Thickness.Parse(headerConfiguration.AttributeValue("Padding"));
            // A FontSize attribute overrides the inherited size, and the result is what fields,
            // labels, buttons and nested layouts receive.
            FontSize = headerConfiguration.AttributeValue("FontSize", fontSize);

            // Each child of Rows is one row whatever its name, with height 1 and Auto unit when
            // unset. With no Rows element there is one auto row. An empty Rows element gives zero
            // rows, because ToArray returns an empty array, not null.
            Rows = headerConfiguration.Element("Rows")?.Elements().Select(r => new HeaderRowDefinition 
            {
                Height = r.AttributeValue("Height", 1),
                Unit = r.AttributeValue("Unit", Unit.Auto)
            }).ToArray() ?? new HeaderRowDefinition[]
            {
                new HeaderRowDefinition { Height = 1, Unit = Unit.Auto }
            };

            // Without a Columns element, each Header, Image, Symbol, Shape, Label or DamageCheck
            // child gets one star column sized by its Width (default 1). Example: two Headers and
            // a Label with Width="2" give star widths 1, 1, 2.
            Columns = headerConfiguration.Element("Columns")?.Elements().Select(c => new HeaderColumnDefinition 
            {
                Width = c.AttributeValue("Width", 1),
                Unit = c.AttributeValue("Unit", Unit.Star)
            }).ToArray() ?? headerConfiguration.Elements().Where(h => h.Name.LocalName == "Header"
                                                                   || h.Name.LocalName == "Image"
                                                                   || h.Name.LocalName == "Symbol"
                                                                   || h.Name.LocalName == "Shape"
                                                                   || h.Name.LocalName == "Label"
                                                                   || h.Name.LocalName == "DamageCheck").Select(c => new HeaderColumnDefinition
                                                                   {
                                                                       Width = c.AttributeValue("Width", 1),
                                                                       Unit = Unit.Star
                                                                   }).ToArray();

            var headers = new List<HeaderDefinition>();

            // Elements with names not listed below are ignored.
            foreach (var definition in headerConfiguration.Elements())
            {
                switch (definition.Name.LocalName)
                {
                    case "Header":
                        headers.Add(new HeaderFieldDefinition(definition, ShowLabels, FontSize));
                        break;
                    case "Image":
                        headers.Add(new HeaderImageDefinition(definition));
                        break;
                    case "Symbol":
                        headers.Add(new HeaderSymbolDefinition(definition));
                        break;
                    case "Shape":
                        headers.Add(new HeaderShapeDefinition(definition));
                        break;
                    case "Label":
                        headers.Add(new HeaderLabelDefinition(definition, FontSize));
                        break;
                    case "DamageCheck":
                        headers.Add(new HeaderDamageCheckDefinition(definition));
                        break;
                    case "ScriptButton":
                        if (enableButtons)
                            headers.Add(new HeaderScriptButtonDefinition(definition, FontSize));
                        break;
                    case "Layout":
                        headers.Add(new LayoutDefinition(definition, enableButtons, FontSize));
                        break;
                }
            }

            // A header whose span runs past the last row or column is pulled back inside the grid.
            // Example with 2 rows: Row 1 with RowSpan 3 keeps Row 1 and gets RowSpan 1, while Row
            // 5 becomes Row 1 with RowSpan 1. A Column of -1 with span 1 ends at -1, so it passes
            // unchanged to the step below.
            foreach (var header in headers)
            {
                if (header.Row + header.RowSpan - 1 >= Rows.Length)
                {
                    header.Row = Math.Min(header.Row, Rows.Length - 1);
                    header.RowSpan = Rows.Length - header.Row;
                }

                if (header.Column + header.ColumnSpan - 1 >= Columns.Length)
                {
                    header.Column = Math.Min(header.Column, Columns.Length - 1);
                    header.ColumnSpan = Columns.Length - header.Column;
                }
            }

            // Labels are switched off when no Header element produced a field, even if the
            // attribute said true.
            if (!headers.OfType<HeaderFieldDefinition>().Any())
                ShowLabels = false;

            // A Column of -1 becomes the header's index among all kept headers. So a Label at
            // column 2 followed by a Header at -1 gives that Header column 1.
            var definitionIndex = 0;
            foreach (var header in headers)
            {
                if (header.Column == -1)
                    header.Column = definitionIndex;
                definitionIndex++;
            }

            Definition = headerConfiguration.ToString();
            Headers = headers.ToArray();
        }

        public string Definition { get; set; }
        public bool ShowLabels { get; set; }

        public string Background { get; set; }
        public string Border { get; set; }
        public Thickness BorderThickness { get; set; }
        public Thickness Padding { get; set; }
        public float FontSize { get; set; }
        public HeaderRowDefinition[] Rows { get; set; }
        public HeaderColumnDefinition[] Columns { get; set; }
        public HeaderDefinition[] Headers { get; set; }

        /// <summary>
        /// Builds a button: one 50-pixel row, with 42-pixel columns on either side of a star
        /// column. It holds a centred 30 by 30 icon from Icon and IconFill, and a centred label in
        /// column 1. The XML constructor is skipped, so no clamping or column filling applies.
        /// </summary>
        public static LayoutDefinition CreateButton(XElement definition)
        {
            var layout = new LayoutDefinition();
            layout.Rows = new HeaderRowDefinition[] { new HeaderRowDefinition { Height = 50, Unit = Unit.Pixel } };
            layout.Columns = new HeaderColumnDefinition[] { new HeaderColumnDefinition { Width = 42, Unit = Unit.Pixel }, new HeaderColumnDefinition { Width = 1, Unit = Unit.Star }, new HeaderColumnDefinition { Width = 42, Unit = Unit.Pixel } };
            layout.Headers = new HeaderDefinition[]
            {
                new HeaderShapeDefinition {Width = 30, Height = 30, Shape = definition.AttributeValue("Icon"), Fill = definition.AttributeValue("IconFill"), VerticalAlignment = VerticalAlignment.Centre, HorizontalAlignment = HorizontalAlignment.Centre},
                new HeaderLabelDefinition { Column= 1, Label = definition.AttributeValue("Label"), LocalisationId = definition.AttributeValue("LocalisationId"), VerticalAlignment = VerticalAlignment.Centre, HorizontalAlignment = HorizontalAlignment.Centre }
            };
            layout.ShowLabels = false;
            return layout;
        }
    }
}
