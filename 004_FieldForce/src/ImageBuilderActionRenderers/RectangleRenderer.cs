/*
 * Draws a rectangle action in two optional passes, a filled background and then a stroked border.
 * Each pass runs only when its colour text, merged with imdb data under the prefix, has content.
 */
using FieldForce.Core;
using FieldForce.Model.Builder;
using FieldForce.ViewModels;
using SkiaSharp;
using System.Threading.Tasks;

namespace FieldForce.ImageBuilderActionRenderers
{
    [Expose(typeof(ImageBuilderActionRenderer), "Rectangle")]
    public class RectangleRenderer : ImageBuilderActionRenderer<Rectangle>
    {
        protected override Task RenderAsync(MessageProcessorViewModel messageProcessorViewModel, FieldForce.Model.Imdb imdb, string prefix, SKCanvas canvas, Rectangle action)
        {
            // The fill runs before the stroke, so the border stays on top of the background.
            var background = imdb.Merge(prefix, action.Background);
            if (background.HasContent())
            {
                SKColor backgroundColor = ColorParser.ParseSkColor(background);
                using (var paint = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Fill, Color = backgroundColor })
                {
                    canvas.DrawRect(action.X, action.Y, action.Width, action.Height, paint);
                }
            }
            var border = imdb.Merge(prefix, action.Border);
            if (border.HasContent())
            {
                SKColor borderColor = ColorParser.ParseSkColor(border);
                // Thickness is read only when a border is drawn and defaults to 1. Skia centres a
                // stroke on the rectangle edge, so half the width falls outside the box.
                float borderThickness = imdb.TryParse(prefix, action.BorderThickness, 1f);
                using (var paint = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Stroke, StrokeWidth = borderThickness, Color = borderColor })
                {
                    canvas.DrawRect(action.X, action.Y, action.Width, action.Height, paint);
                }
            }
            return Task.CompletedTask;
        }
    }
}
