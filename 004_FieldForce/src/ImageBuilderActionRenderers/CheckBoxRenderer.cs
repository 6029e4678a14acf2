/*
 * Draws a checkbox action on the Skia canvas as a stroked rectangle outline, and crosses both
 * diagonals when the bound data value parses as boolean true.
 */
using FieldForce.Core;
using FieldForce.Model.Builder;
using FieldForce.ViewModels;
using SkiaSharp;
using System.Threading.Tasks;

namespace FieldForce.ImageBuilderActionRenderers
{
    [Expose(typeof(ImageBuilderActionRenderer), "CheckBox")]
    public class CheckBoxRenderer : ImageBuilderActionRenderer<CheckBox>
    {
        protected override Task RenderAsync(MessageProcessorViewModel messageProcessorViewModel, FieldForce.Model.Imdb imdb, string prefix, SKCanvas canvas, CheckBox action)
        {
            // A value that does not parse as a boolean leaves result false, so the box is drawn
            // empty instead of throwing.
            _ = bool.TryParse(imdb[Binding.BindableBase.PrefixDataSource(prefix, action.DataSource)], out var result);
            SKColor foregroundColor = ColorParser.ParseSkColor(action.Foreground);
            using (var paint = new SKPaint { IsAntialias = true, IsStroke = true, StrokeWidth = action.Thickness, Color = foregroundColor })
            {
                canvas.DrawRect(action.X, action.Y, action.Width, action.Height, paint);
                if (result)
                {
                    // The two diagonals form the X and use the same stroke paint as the outline.
                    canvas.DrawLine(action.X, action.Y, action.X + action.Width, action.Y + action.Height, paint);
                    canvas.DrawLine(action.X + action.Width, action.Y, action.X, action.Y + action.Height, paint);
                }
            }
            return Task.CompletedTask;
        }
    }
}
