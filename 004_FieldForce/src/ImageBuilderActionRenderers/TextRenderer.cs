using FieldForce.Core;
using FieldForce.Model;
using FieldForce.Model.Builder;
using FieldForce.ViewModels;
using SkiaSharp;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FieldForce.ImageBuilderActionRenderers
{
    /// <summary>
    /// Draws the merged text in the action's box, one line per line break, broken into lines
    /// that fit the width when Wrapping is Wrap, placed by TextAlignment and VerticalAlignment
    /// and clipped to the box.
    /// </summary>
    [Expose(typeof(ImageBuilderActionRenderer), "Text")]
    public class TextRenderer : ImageBuilderActionRenderer<Text>
    {
        protected override Task RenderAsync(MessageProcessorViewModel messageProcessorViewModel, FieldForce.Model.Imdb imdb, string prefix, SKCanvas canvas, Text action)
        {
            var text = imdb.Merge(prefix, action.Content);
            if (string.IsNullOrEmpty(text))
            {
                return Task.CompletedTask;
            }
            var style = new SKFontStyle(action.IsBold ? SKFontStyleWeight.Bold : SKFontStyleWeight.Normal, SKFontStyleWidth.Normal, action.IsItalic ? SKFontStyleSlant.Italic : SKFontStyleSlant.Upright);
            using (var typeface = SKTypeface.FromFamilyName(null, style))
            using (var paint = new SKPaint { IsAntialias = true, Color = ColorParser.ParseSkColor(action.Foreground), TextSize = action.FontSize, Typeface = typeface })
            {
                var lines = FetchTextLines(paint, text, action.Wrapping == Wrapping.Wrap ? action.Width : float.MaxValue);
                var totalHeight = paint.FontSpacing * lines.Count;
                float top;
                switch (action.VerticalAlignment)
                {
                    case VerticalAlignment.Center:
                        top = action.Y + (action.Height - totalHeight) / 2;
                        break;
                    case VerticalAlignment.Bottom:
                        top = action.Y + action.Height - totalHeight;
                        break;
                    default:
                        top = action.Y;
                        break;
                }
                canvas.Save();
                canvas.ClipRect(SKRect.Create(action.X, action.Y, action.Width, action.Height));
                // The first baseline sits the font's ascent below the top of the block.
                var y = top - paint.FontMetrics.Ascent;
                foreach (var line in lines)
                {
                    var width = paint.MeasureText(line);
                    float x;
                    switch (action.TextAlignment)
                    {
                        case HorizontalAlignment.Center:
                            x = action.X + (action.Width - width) / 2;
                            break;
                        case HorizontalAlignment.Right:
                            x = action.X + action.Width - width;
                            break;
                        default:
                            x = action.X;
                            break;
                    }
                    canvas.DrawText(line, x, y, paint);
                    y += paint.FontSpacing;
                }
                canvas.Restore();
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// The lines of the text: its own line breaks, each line then broken between words (or
        /// within a word longer than the width) so that it measures no more than width.
        /// </summary>
        static List<string> FetchTextLines(SKPaint paint, string text, float width)
        {
            var lines = new List<string>();
            foreach (var paragraph in text.Replace("\r\n", "\n").Split('\n'))
            {
                var line = string.Empty;
                foreach (var word in paragraph.Split(' '))
                {
                    var candidate = line.Length == 0 ? word : line + " " + word;
                    if (paint.MeasureText(candidate) <= width)
                    {
                        line = candidate;
                        continue;
                    }
                    if (line.Length > 0)
                    {
                        lines.Add(line);
                    }
                    line = word;
                    // A word wider than the line is cut where it no longer fits.
                    while (line.Length > 1 && paint.MeasureText(line) > width)
                    {
                        var length = (int)paint.BreakText(line, width);
                        length = length < 1 ? 1 : length;
                        lines.Add(line.Substring(0, length));
                        line = line.Substring(length);
                    }
                }
                lines.Add(line);
            }
            return lines;
        }
    }
}
