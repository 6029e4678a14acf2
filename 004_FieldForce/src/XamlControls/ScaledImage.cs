using System;
using System.IO;
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// A picture given as file data, scaled down to fit its space with its shape kept, placed
    /// across by HorizontalContentOptions; DisplayHeight, when set, is the height it is shown at.
    /// </summary>
    public class ScaledImage : ContentView
    {
        public static readonly BindableProperty ImageDataProperty = Create(nameof(ImageData), typeof(byte[]), null);
        public static readonly BindableProperty HorizontalContentOptionsProperty = Create(nameof(HorizontalContentOptions), typeof(LayoutOptions), LayoutOptions.Center);
        public static readonly BindableProperty DisplayHeightProperty = Create(nameof(DisplayHeight), typeof(double), -1d);

        static BindableProperty Create(string name, Type type, object defaultValue) =>
            BindableProperty.Create(name, type, typeof(ScaledImage), defaultValue, propertyChanged: (s, o, n) => s.Cast<ScaledImage>().Update());

        readonly Xamarin.Forms.Image _image = new Xamarin.Forms.Image { Aspect = Aspect.AspectFit };
        byte[] _shownData;

        public ScaledImage()
        {
            Content = _image;
            Update();
        }

        /// <summary>
        /// The picture's file data (PNG, JPEG, ...); none shows nothing.
        /// </summary>
        public byte[] ImageData { get => (byte[])GetValue(ImageDataProperty); set => SetValue(ImageDataProperty, value); }

        public LayoutOptions HorizontalContentOptions { get => (LayoutOptions)GetValue(HorizontalContentOptionsProperty); set => SetValue(HorizontalContentOptionsProperty, value); }

        /// <summary>
        /// The height the picture is shown at; -1 (the default) for the height it fits at.
        /// </summary>
        public double DisplayHeight { get => (double)GetValue(DisplayHeightProperty); set => SetValue(DisplayHeightProperty, value); }

        void Update()
        {
            if (_shownData != ImageData)
            {
                var data = _shownData = ImageData;
                _image.Source = data == null ? null : ImageSource.FromStream(() => new MemoryStream(data));
            }
            _image.HorizontalOptions = HorizontalContentOptions;
            _image.HeightRequest = DisplayHeight;
        }
    }
}
