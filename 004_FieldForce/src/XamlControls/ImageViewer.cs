using System;
using FieldForce.Core;
using FieldForce.Model;
using SkiaSharp;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// Shows a picture fitted to its space: EncodedImage (base64 text of the picture's file) when
    /// it has one, else the message's file at Filename. It loads again whenever either changes.
    /// </summary>
    public class ImageViewer : BitmapCanvas
    {
        public static readonly BindableProperty EncodedImageProperty = BindableProperty.Create(nameof(EncodedImage), typeof(string), typeof(ImageViewer));
        public static readonly BindableProperty FilenameProperty = BindableProperty.Create(nameof(Filename), typeof(string), typeof(ImageViewer));
        public static readonly BindableProperty MessageProperty = BindableProperty.Create(nameof(Message), typeof(Message), typeof(ImageViewer));

        public string EncodedImage { get => (string)GetValue(EncodedImageProperty); set => SetValue(EncodedImageProperty, value); }

        /// <summary>
        /// The path of the picture's file in Message's folder.
        /// </summary>
        public string Filename { get => (string)GetValue(FilenameProperty); set => SetValue(FilenameProperty, value); }

        public Message Message { get => (Message)GetValue(MessageProperty); set => SetValue(MessageProperty, value); }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(EncodedImage) || propertyName == nameof(Filename) || propertyName == nameof(Message) || propertyName == nameof(Manager))
                Load();
        }

        /// <summary>
        /// A picture that is not there or cannot be read shows nothing; one that cannot be read is
        /// logged.
        /// </summary>
        void Load()
        {
            SKBitmap bitmap = null;
            try
            {
                var data = !string.IsNullOrEmpty(EncodedImage) ? Convert.FromBase64String(EncodedImage)
                    : !string.IsNullOrEmpty(Filename) && Message != null && Manager != null ? Manager.LoadMessageData(Message, Filename)
                    : null;
                if (data != null)
                    bitmap = SKBitmap.Decode(data);
            }
            catch (Exception ex)
            {
                Manager?.Log(ex, $"Failed to show the picture {Filename}");
            }
            var old = Bitmap;
            Bitmap = bitmap;
            old?.Dispose();
        }
    }
}
