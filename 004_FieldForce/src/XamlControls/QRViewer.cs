using FieldForce.Managers;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// Shows Code as a QR code (black on white), scaled to fit like ScaledImage; no code shows
    /// nothing.
    /// </summary>
    public class QRViewer : ScaledImage
    {
        /// <summary>
        /// The width and height in pixels of the picture the code is drawn in.
        /// </summary>
        const int Dimensions = 400;

        public static readonly BindableProperty CodeProperty = BindableProperty.Create(nameof(Code), typeof(string), typeof(QRViewer), null,
            propertyChanged: (s, o, n) => ((QRViewer)s).ImageData = string.IsNullOrEmpty((string)n) ? null : QRCodeManager.BuildQRCodeImage((string)n, Dimensions, "#000000", "#FFFFFF"));

        public string Code { get => (string)GetValue(CodeProperty); set => SetValue(CodeProperty, value); }
    }
}
