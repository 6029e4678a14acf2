/*
 * Renders a QR code action. Its content template is merged with imdb data, and QRCodeManager draws
 * the code inside the action's box using the parsed foreground colour.
 */
using FieldForce.Core;
using FieldForce.Managers;
using FieldForce.Model.Builder;
using FieldForce.ViewModels;
using SkiaSharp;
using System.Threading.Tasks;

namespace FieldForce.ImageBuilderActionRenderers
{
    [Expose(typeof(ImageBuilderActionRenderer), "QRCode")]
    public class QRCodeRenderer : ImageBuilderActionRenderer<QRCode>
    {
        protected override Task RenderAsync(MessageProcessorViewModel messageProcessorViewModel, FieldForce.Model.Imdb imdb, string prefix, SKCanvas canvas, QRCode action)
        {
            // A null merge result becomes an empty string, so QRCodeManager never receives null
            // text.
            string text = imdb.Merge(prefix, action.Content) ?? string.Empty;
            SKColor foregroundColor = ColorParser.ParseSkColor(action.Foreground);
            using (var paint = new SKPaint { Color = foregroundColor })
            {
                QRCodeManager.RenderQRCode(canvas, foregroundColor, action.X, action.Y, action.Width, action.Height, text);
            }
            return Task.CompletedTask;
        }
    }
}
