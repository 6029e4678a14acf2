using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Controls
{
    /// <summary>
    /// A line of text of the form, localised and merged with the message's values.
    /// </summary>
    [Expose(typeof(Control))]
    public class Label : Control
    {
        string _text;

        public Label(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            CreateLocalisationBinding(() => Text, Definition.AttributeValue("LocalisationId"), Definition.AttributeValue("Text", Definition.AttributeValue("Label")));
            FontSize = Definition.AttributeValue("FontSize");
            FontAttributes = Definition.AttributeValue("FontAttributes", FontAttributes.None);
        }

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        /// <summary>
        /// A named size (Small, Medium, Large, ...) or a number, as FontSizeConverter reads it.
        /// </summary>
        public string FontSize { get; private set; }

        public FontAttributes FontAttributes { get; private set; }
    }
}
