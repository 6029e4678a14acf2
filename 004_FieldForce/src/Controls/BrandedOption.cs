using System;
using System.Xml.Linq;
using FieldForce.Core;
using FieldForce.Model;
using Xamarin.Forms;

namespace FieldForce.Controls
{
    /// <summary>
    /// One option of a ComboSelector, from an Option element: Label is the value it stores,
    /// LocalisedLabel the text shown (the localised text of LocalisationId, else Label), and
    /// Foreground and Background the colours it shows while chosen (Color.Default when not given:
    /// the branding's highlight colours are used).
    /// </summary>
    public class BrandedOption : NotifyBase, IDisposable
    {
        string _localisedLabel;
        IDisposable _localisation;

        public BrandedOption(string label)
        {
            Label = label;
            LocalisedLabel = label;
        }

        public BrandedOption(Manager manager, XElement definition, Imdb imdb, string prefix)
            : this(definition.AttributeValue("Label"))
        {
            Foreground = definition.AttributeValue("Foreground").TryParseBrush() ?? Color.Default;
            Background = definition.AttributeValue("Background").TryParseBrush() ?? Color.Default;
            var localisationId = definition.AttributeValue("LocalisationId");
            if (localisationId != null)
                _localisation = new LocalisationHub<Manager, BrandedOption>(manager, m => m.CurrentLocalisation, this, () => LocalisedLabel, imdb, prefix, localisationId, Label);
        }

        public string Label { get; }

        public string LocalisedLabel
        {
            get => _localisedLabel;
            set => SetProperty(ref _localisedLabel, value);
        }

        public Color Foreground { get; }

        public Color Background { get; }

        public void Dispose()
        {
            _localisation?.Dispose();
        }
    }
}
