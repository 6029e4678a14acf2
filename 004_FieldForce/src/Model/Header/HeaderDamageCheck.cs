/*
 * Shows damage-check data read from Imdb as XML. The constructor stores Manager and Message,
 * passes UpdateValue to AttachDelay, and also calls it once so Value is filled at construction.
 * UpdateValue writes the raw string into Value. A changed Value then triggers UpdateData, which
 * turns the string into a DamageCheckData object. The definition class adds Width, Height,
 * DataSource and HideAnnotations to the base layout attributes.
 */
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model.Controls;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Xml.Linq;

namespace FieldForce.Model.Header
{
    public class HeaderDamageCheck : Header<HeaderDamageCheckDefinition>
    {
        public HeaderDamageCheck(INotifyPropertyChanged localisationContainer, Expression<Func<INotifyPropertyChanged, Localisation>> localisationProperty, Manager manager, Message message, Imdb imdb, string prefix, HeaderDamageCheckDefinition definition)
            : base(localisationContainer, localisationProperty, imdb, prefix, definition)
        {
            Manager = manager;
            Message = message;

            AttachDelay(UpdateValue);
            UpdateValue();
        }

        #region Properties

        public Manager Manager { get; }

        public Message Message { get; }

        #endregion

        #region Methods

        private void UpdateValue()
        {
            // The prefix comes from Imdb.Merge of the header prefix and the definition prefix.
            // IfNullOrEmpty falls back to the header's own Prefix, and PrefixDataSource then joins
            // the result with DataSource to form the key read from Imdb.
            Value = Imdb.Get(PrefixDataSource(Imdb.Merge(Prefix, Definition.Prefix, null).IfNullOrEmpty(Prefix), Definition.DataSource));
        }

        #endregion

        #region Bindable Properties

        private DamageCheckData _damageCheckData;
        public DamageCheckData DamageCheckData
        {
            get => _damageCheckData;
            set => SetProperty(ref _damageCheckData, value);
        }

        private string _value;
        public string Value
        {
            get => _value;
            set
            {
                // UpdateData runs only when SetProperty reports that the value changed, so an
                // identical string is not parsed again.
                if (SetProperty(ref _value, value))
                    UpdateData();
            }
        }

        #endregion

        #region UpdateData Methods

        private void UpdateData()
        {
            try
            {
                // A value with no content clears DamageCheckData instead of trying to parse it.
                DamageCheckData = Value.HasContent() ? new DamageCheckData(XElement.Parse(Value)) : null;
            }
            catch
            {
                // Any exception, from XElement.Parse on malformed XML or from the DamageCheckData
                // constructor, leaves DamageCheckData null instead of propagating.
                DamageCheckData = null;
            }
        }

        #endregion
    }

    public class HeaderDamageCheckDefinition : HeaderDefinition
    {
        public HeaderDamageCheckDefinition(XElement configuration)
            : base(configuration)
        {
            // Width and Height default to 0 when the attributes are missing, and HideAnnotations
            // defaults to false.
            Width = configuration.AttributeValue("Width", 0);
            Height = configuration.AttributeValue("Height", 0);
            DataSource = configuration.AttributeValue("DataSource");
            HideAnnotations = configuration.AttributeValue("HideAnnotations", false);
        }

        public int Width { get; set; }

        public int Height { get; set; }

        public string DataSource { get; set; }

        public bool HideAnnotations { get; set; }
    }
}
