/*
 * Draws a line action whose endpoints and thickness are read from imdb using the prefix, offset by
 * the action's X and Y position.
 */
using FieldForce.Core;
using FieldForce.Model.Builder;
using FieldForce.ViewModels;
using SkiaSharp;
using System.Threading.Tasks;

namespace FieldForce.ImageBuilderActionRenderers
{
    [Expose(typeof(ImageBuilderActionRenderer), "Line")]
    public class LineRenderer : ImageBuilderActionRenderer<Line>
    {
        protected override Task RenderAsync(MessageProcessorViewModel messageProcessorViewModel, FieldForce.Model.Imdb imdb, string prefix, SKCanvas canvas, Line action)
        {
            SKColor strokeColor = ColorParser.ParseSkColor(action.Stroke);
            // 0f and 1f are the defaults passed to TryParse. The endpoints are relative to the
            // action's position, so X=10 with X1=5 and X2=25 draws from x 15 to x 35.
            float x1 = imdb.TryParse(prefix, action.X1, 0f);
            float y1 = imdb.TryParse(prefix, action.Y1, 0f);
            float x2 = imdb.TryParse(prefix, action.X2, 0f);
            float y2 = imdb.TryParse(prefix, action.Y2, 0f);
            float strokeThickness = imdb.TryParse(prefix, action.StrokeThickness, 1f);
            using (var paint = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Stroke, Color = strokeColor, StrokeWidth = strokeThickness })
            {
                canvas.DrawLine(action.X + x1, action.Y + y1, action.X + x2, action.Y + y2, paint);
            }
            return Task.CompletedTask;
        }
    }
}
