using System;
using FieldForce.Core;
using FieldForce.Model;

namespace FieldForce.Controls
{
    /// <summary>
    /// Shows a picture: the message's file whose path DataSource holds, or else the LocalImage
    /// file of the configuration package. It follows DataSource as it changes.
    /// </summary>
    [Expose(typeof(Control))]
    public class Image : Control
    {
        byte[] _imageData;
        bool _isLoaded;
        string _path;

        public Image(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            DataSource = Definition.AttributeValue("DataSource");
            LocalImage = Definition.AttributeValue("LocalImage");
            Height = Definition.AttributeValue("Height", -1d);
            HorizontalAlignment = Definition.AttributeValue("HorizontalAlignment", HorizontalAlignment.Center);
            if (DataSource != null)
                AttachDelay(UpdateImage);
            UpdateImage();
        }

        /// <summary>
        /// The Imdb key whose value is the path of a file of the message.
        /// </summary>
        public string DataSource { get; private set; }

        /// <summary>
        /// The path of a file of the form's configuration package, shown when DataSource gives none.
        /// </summary>
        public string LocalImage { get; private set; }

        /// <summary>
        /// The height the picture is shown at; -1 for its own.
        /// </summary>
        public double Height { get; private set; }

        public HorizontalAlignment HorizontalAlignment { get; private set; }

        public byte[] ImageData
        {
            get => _imageData;
            private set => SetProperty(ref _imageData, value);
        }

        /// <summary>
        /// Loads the picture again when the path in DataSource has changed.
        /// </summary>
        void UpdateImage()
        {
            var path = DataSource == null ? null : Imdb[PrefixDataSource(DataSource)];
            if (_isLoaded && path == _path)
                return;
            _isLoaded = true;
            _path = path;
            byte[] data = null;
            try
            {
                if (!string.IsNullOrEmpty(path))
                    data = Manager.LoadMessageData(MessageProcessor.MessageProcessorViewModel.Message, path);
                if (data == null && !string.IsNullOrEmpty(LocalImage))
                    data = Manager.LoadConfigurationData(MessageProcessor.ConfigurationPackage, LocalImage);
            }
            catch (Exception ex)
            {
                Manager.Log(ex, $"Failed to load the image of {DataSource ?? LocalImage}");
            }
            ImageData = data;
        }
    }
}
