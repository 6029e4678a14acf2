/*
 * Shows a labelled value read from Imdb. The constructor ties Label to the definition's
 * localisation id, using the configured Label text as the default. It passes UpdateValue to
 * AttachDelay and calls it once so Value starts filled. The definition class reads the label, data
 * source, date format and font options. The caller's showLabels and fontSize supply the defaults
 * for boldness, label visibility and size.
 */
using FieldForce.Binding;
using FieldForce.Core;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Xml.Linq;

namespace FieldForce.Model.Header
{
    public class HeaderField : Header<HeaderFieldDefinition>
    {
        public HeaderField(INotifyPropertyChanged localisationContainer, Expression<Func<INotifyPropertyChanged, Localisation>> localisationProperty, Imdb imdb, string prefix, HeaderFieldDefinition definition)
            : base(localisationContainer, localisationProperty, imdb, prefix, definition)
        {
            // Definition.Label is the default text passed to the hub.
            CreateLocalisationBinding(() => Label, Definition.LocalisationId, Definition.Label);

            AttachDelay(UpdateValue);
            UpdateValue();
        }

        private void UpdateValue()
        {
            // The key is built the same way as in the other headers: merged prefix, falling back
            // to Prefix, joined with DataSource. A null or empty result becomes a single space, so
            // a missing entry yields " " rather than an empty Value.
            Value = Imdb.Get(PrefixDataSource(Imdb.Merge(Prefix, Definition.Prefix, null).IfNullOrEmpty(Prefix), Definition.DataSource)).IfNullOrEmpty(" ");
        }

        #region Bindable Properties

        private string _label;
        public string Label
        {
            get => _label;
            set => SetProperty(ref _label, value);
        }

        private string _value;
        public string Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        #endregion
    }

    public class HeaderFieldDefinition : HeaderDefinition
    {
        /// <summary>
        /// Leaves the strings null, the flags false and FontSize at 0, with the base defaults for
        /// layout.
        /// </summary>
        public HeaderFieldDefinition()
        {
        }

        public HeaderFieldDefinition(XElement configuration, bool showLabels, float fontSize)
            : base(configuration)
        {
            Label = configuration.AttributeValue("Label");
            DataSource = configuration.AttributeValue("DataSource");
            DateTimeFormat = configuration.AttributeValue("DateTimeFormat");
            // Without a LocalisationId attribute the DataSource name doubles as the localisation
            // id.
            LocalisationId = configuration.AttributeValue("LocalisationId", DataSource);
            IsItalic = configuration.AttributeValue("IsItalic", false);
            // IsBold and ShowLabel both default to the caller's showLabels flag. For example,
            // showLabels true with no attributes gives a bold, visible label.
            IsBold = configuration.AttributeValue("IsBold", showLabels);
            ShowLabel = configuration.AttributeValue("ShowLabel", showLabels);
            FontSize = configuration.AttributeValue("FontSize", fontSize);
        }

        public string LocalisationId { get; set; }

        public string Label { get; set; }

        public string DataSource { get; set; }

        public string DateTimeFormat { get; set; }

        public bool IsItalic { get; set; }

        public bool IsBold { get; set; }

        public bool ShowLabel { get; set; }

        public float FontSize { get; set; }
    }
}
