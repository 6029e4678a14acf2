/*
 * A header that shows only localised static text. The constructor binds Label through a
 * localisation hub, with the configured Label as the default. Unlike the field and image headers,
 * it reads no Imdb value and registers nothing with AttachDelay. The definition reads Label,
 * LocalisationId, the italic and bold flags and a font size whose default is supplied by the
 * caller.
 */
using FieldForce.Core;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Xml.Linq;

namespace FieldForce.Model.Header
{
    public class HeaderLabel : Header<HeaderLabelDefinition>
    {
        public HeaderLabel(INotifyPropertyChanged localisationContainer, Expression<Func<INotifyPropertyChanged, Localisation>> localisationProperty, Imdb imdb, string prefix, HeaderLabelDefinition definition)
            : base(localisationContainer, localisationProperty, imdb, prefix, definition)
        {
            CreateLocalisationBinding(() => Label, Definition.LocalisationId, Definition.Label);
        }

        #region Properties

        private string _label;
        public string Label
        {
            get => _label;
            set => SetProperty(ref _label, value);
        }

        #endregion
    }

    public class HeaderLabelDefinition : HeaderDefinition
    {
        public HeaderLabelDefinition()
        {
            // The parameterless constructor fixes FontSize at 20, while the XML constructor uses
            // the caller's fontSize as its default.
            FontSize = 20f;
        }

        public HeaderLabelDefinition(XElement configuration, float fontSize)
            : base(configuration)
        {
            Label = configuration.AttributeValue("Label");
            // Without a LocalisationId attribute, the Label text itself is used as the
            // localisation id.
            LocalisationId = configuration.AttributeValue("LocalisationId", Label);
            IsItalic = configuration.AttributeValue("IsItalic", false);
            IsBold = configuration.AttributeValue("IsBold", false);
            FontSize = configuration.AttributeValue("FontSize", fontSize);
        }

        public string LocalisationId { get; set; }

        public string Label { get; set; }

        public bool IsItalic { get; set; }

        public bool IsBold { get; set; }
        public float FontSize { get; set; }
    }
}
