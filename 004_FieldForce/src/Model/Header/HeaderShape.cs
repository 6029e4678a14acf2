/*
 * Shows a shape whose form and fill colour can change with Imdb data. The constructor passes
 * UpdateValue to AttachDelay and calls it once. UpdateValue tests each ShapeValue in order and
 * takes the first match. If none matches it uses the definition's own Shape and Fill. Shape and
 * Foreground are assigned only when they differ, so unchanged data raises no property changes.
 */
using FieldForce.Binding;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Validation;
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using Xamarin.Forms;

namespace FieldForce.Model.Header
{
    public class HeaderShape : Header<HeaderShapeDefinition>
    {
        public HeaderShape(INotifyPropertyChanged localisationContainer, Expression<Func<INotifyPropertyChanged, Localisation>> localisationProperty, Imdb imdb, string prefix, HeaderShapeDefinition definition)
            : base(localisationContainer, localisationProperty, imdb, prefix, definition)
        {
            AttachDelay(UpdateValue);
            UpdateValue();
        }

        private void UpdateValue()
        {
            // Each ShapeValue's Test expression is evaluated with the merged prefix, falling back
            // to Prefix, and the first true test wins. For example, if two entries both pass, only
            // the earlier one in the XML is used.
            ShapeValue shapeValue = Definition.ShapeValues.FirstOrDefault(s => ScriptAction.ExpressionSimpleTest(Imdb, Imdb.Merge(Prefix, Definition.Prefix, null).IfNullOrEmpty(Prefix), s.Test));
            // A match supplies both Shape and Fill, even when that entry's attribute is null. A
            // null Fill then parses to a null colour.
            string shape = shapeValue != null ? shapeValue.Shape : Definition.Shape;
            string fill = shapeValue != null ? shapeValue.Fill : Definition.Fill;
            if (!string.Equals(Shape, shape))
                Shape = shape;

            Color? foreground = fill.TryParseBrush();
            // Colours are compared by hex string. Two nulls compare equal, so no assignment
            // happens, while a null and a colour are treated as different.
            if (Foreground?.ToHexString() != foreground?.ToHexString())
                Foreground = foreground;
        }

        #region Properties

        private string _shape;
        public string Shape
        {
            get => _shape;
            set => SetProperty(ref _shape, value);
        }

        private Color? _foreground;
        public Color? Foreground
        {
            get => _foreground;
            set => SetProperty(ref _foreground, value);
        }

        #endregion
    }

    public class HeaderShapeDefinition : HeaderDefinition
    {
        public HeaderShapeDefinition()
        {
            // An empty array lets FirstOrDefault return null, so the definition's Shape and Fill
            // are used.
            ShapeValues = new ShapeValue[0];
        }

        public HeaderShapeDefinition(XElement configuration)
            : base(configuration)
        {
            Shape = configuration.AttributeValue("Shape");
            Width = configuration.AttributeValue("Width", 0);
            Height = configuration.AttributeValue("Height", 0);
            Fill = configuration.AttributeValue("Fill");
            // ShapeValue child elements are read in document order, which is the order UpdateValue
            // tests them.
            ShapeValues = configuration.Elements("ShapeValue").Select(v => new ShapeValue { Test = v.AttributeValue("Test"), Shape = v.AttributeValue("Shape"), Fill = v.AttributeValue("Fill") }).ToArray();
        }

        public string Shape { get; set; }

        public string Fill { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public ShapeValue[] ShapeValues { get; set; }
    }

    /// <summary>
    /// One conditional override: when Test passes, its Shape and Fill replace the defaults.
    /// </summary>
    public class ShapeValue
    {
        public string Test { get; set; }

        public string Shape { get; set; }

        public string Fill { get; set; }
    }
}
