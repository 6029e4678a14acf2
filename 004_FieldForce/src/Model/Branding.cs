/*
 * Builds an immutable set of theme colours and optional image bytes from an XML definition.
 * LoadBrandingAsync fetches the images through the supplied loader, then hands them to the private
 * constructor, which parses each colour attribute and falls back to a default when parsing fails.
 * Some defaults are derived from other colours, so the highlight pair has to be set first.
 */
using System.Threading.Tasks;
using System.Xml.Linq;
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Model
{
    public class Branding
    {
        /// <summary>
        /// The five images are awaited one after another, so a loader failure on any of them faults
        /// the whole load and no Branding is created.
        /// </summary>
        public static async Task<Branding> LoadBrandingAsync(XElement definition, System.Func<string, Task<byte[]>> loadDataFunc)
        {
            var headerImage = await LoadImageAsync(definition, loadDataFunc, "Header");
            var busyIndicatorImage = await LoadImageAsync(definition, loadDataFunc, "BusyIndicatorImage");
            var loginImage = await LoadImageAsync(definition, loadDataFunc, "LoginImage");
            var messageManagerImage = await LoadImageAsync(definition, loadDataFunc, "MessageManagerImage");
            var messageProcessorImage = await LoadImageAsync(definition, loadDataFunc, "MessageProcessorImage");

            return new Branding(definition, headerImage, busyIndicatorImage, loginImage, messageManagerImage, messageProcessorImage);
        }

        /// <summary>
        /// Returns null without calling the loader when the attribute is missing or empty, so the
        /// matching image property is null. Otherwise, for an attribute value "logo.png" the loader
        /// receives "Branding\logo.png".
        /// </summary>
        private static async Task<byte[]> LoadImageAsync(XElement definition, System.Func<string, Task<byte[]>> loadDataFunc, string attributeName)
        {
            var imagePath = definition.AttributeValue(attributeName);
            if (imagePath.IsNullOrEmpty())
            {
                return null;
            }

            return await loadDataFunc($@"Branding\{imagePath}");
        }

        /// <summary>
        /// Private, so instances only come from LoadBrandingAsync, which has the image bytes ready
        /// before construction.
        /// </summary>
        private Branding(XElement definition, byte[] headerImage, byte[] busyIndicatorImage, byte[] loginImage, byte[] messageManagerImage, byte[] messageProcessorImage)
        {
            // When TryParseBrush yields null, the ?? falls back to a fixed hex colour; the
            // highlight pair is assigned before anything that reuses it.
            HighlightBackground = definition.AttributeValue("HighlightBackground").TryParseBrush() ?? "#013E7F".ParseBrush();
            HighlightForeground = definition.AttributeValue("HighlightForeground").TryParseBrush() ?? "#FFFFFF".ParseBrush();

            // Header colours fall back to the highlight colours, so leaving out HeaderForeground
            // and HighlightForeground gives both "#FFFFFF".
            HeaderBackground = definition.AttributeValue("HeaderBackground").TryParseBrush() ?? HighlightBackground;
            HeaderForeground = definition.AttributeValue("HeaderForeground").TryParseBrush() ?? HighlightForeground;

            ValidationBackground = definition.AttributeValue("ValidationBackground").TryParseBrush() ?? "#BD0012".ParseBrush();
            ValidationForeground = definition.AttributeValue("ValidationForeground").TryParseBrush() ?? "#FFFFFF".ParseBrush();

            // With no valid TitleBackground, the title uses HighlightBackground passed through
            // BlendOpacity(0.5) rather than a fixed colour.
            TitleBackground = definition.AttributeValue("TitleBackground").TryParseBrush() ?? HighlightBackground.BlendOpacity(0.5);
            TitleForeground = definition.AttributeValue("TitleForeground").TryParseBrush() ?? HighlightForeground;

            ItemBackground = definition.AttributeValue("ItemBackground").TryParseBrush() ?? "#FFFFFF".ParseBrush();
            ItemForeground = definition.AttributeValue("ItemForeground").TryParseBrush() ?? "#707070".ParseBrush();
            ItemBorder = definition.AttributeValue("ItemBorder").TryParseBrush() ?? "#565656".ParseBrush();

            PageBackground = definition.AttributeValue("PageBackground").TryParseBrush() ?? "#E6E6EB".ParseBrush();
            PageForeground = definition.AttributeValue("PageForeground").TryParseBrush() ?? "#707070".ParseBrush();

            HeaderImage = headerImage;
            BusyIndicatorImage = busyIndicatorImage;
            LoginImage = loginImage;
            MessageManagerImage = messageManagerImage;
            MessageProcessorImage = messageProcessorImage;
        }

        public Color HighlightBackground { get; }

        public Color HighlightForeground { get; }

        public Color ValidationBackground { get; }

        public Color ValidationForeground { get; }

        public Color HeaderBackground { get; }

        public Color HeaderForeground { get; }

        public Color TitleBackground { get; }

        public Color TitleForeground { get; }

        public Color ItemBackground { get; }

        public Color ItemForeground { get; }

        public Color ItemBorder { get; }

        public Color PageBackground { get; }

        public Color PageForeground { get; }

        public byte[] HeaderImage { get; }

        public byte[] BusyIndicatorImage { get; }

        public byte[] LoginImage { get; }

        public byte[] MessageManagerImage { get; }

        public byte[] MessageProcessorImage { get; }
    }
}
