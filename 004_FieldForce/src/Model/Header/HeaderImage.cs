/*
 * Exposes two Imdb values for an image header. Value is read from the DataSource key and
 * ListenerValue from the Listener key. The constructor stores Manager and Message, passes
 * UpdateValue to AttachDelay, and calls it once so both values start filled. Thumbnail is a
 * bindable byte array that is not assigned in this class. The definition reads Image, Width,
 * Height, DataSource and Listener from the configuration element.
 */
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Xml.Linq;
using Xamarin.Forms;

namespace FieldForce.Model.Header
{
    public class HeaderImage : Header<HeaderImageDefinition>
    {
        public HeaderImage(INotifyPropertyChanged localisationContainer, Expression<Func<INotifyPropertyChanged, Localisation>> localisationProperty, Manager manager, Message message, Imdb imdb, string prefix, HeaderImageDefinition definition)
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
            // Both reads use the same prefix resolution: the merged prefix, or the header Prefix
            // when the merge is null or empty.
            Value = Imdb.Get(PrefixDataSource(Imdb.Merge(Prefix, Definition.Prefix, null).IfNullOrEmpty(Prefix), Definition.DataSource));
            // If Listener is unset, PrefixDataSource receives a null key.
            ListenerValue = Imdb.Get(PrefixDataSource(Imdb.Merge(Prefix, Definition.Prefix, null).IfNullOrEmpty(Prefix), Definition.Listener));
        }

        #endregion

        #region Bindable Properties

        private byte[] _thumbnail;
        public byte[] Thumbnail
        {
            get => _thumbnail;
            set => SetProperty(ref _thumbnail, value);
        }

        private string _value;
        public string Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        private string _listenerValue;
        public string ListenerValue
        {
            get => _listenerValue;
            set => SetProperty(ref _listenerValue, value);
        }

        #endregion
    }

    public class HeaderImageDefinition : HeaderDefinition
    {
        public HeaderImageDefinition(XElement configuration)
            : base(configuration)
        {
            Image = configuration.AttributeValue("Image");
            // Width and Height default to 0 when absent.
            Width = configuration.AttributeValue("Width", 0);
            Height = configuration.AttributeValue("Height", 0);
            DataSource = configuration.AttributeValue("DataSource");
            Listener = configuration.AttributeValue("Listener");
        }

        public int Width { get; set; }

        public int Height { get; set; }

        public string Image { get; set; }

        public string DataSource { get; set; }

        public string Listener { get; set; }
    }
}
