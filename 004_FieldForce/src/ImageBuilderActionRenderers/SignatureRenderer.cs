using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model.Builder;
using FieldForce.Model.Controls;
using FieldForce.ViewModels;
using SkiaSharp;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace FieldForce.ImageBuilderActionRenderers
{
    /// <summary>
    /// Draws the signature held in the data source (SignatureData XML) scaled uniformly into the
    /// action's box and centred, one path per stroke in Foreground at Thickness. No signature
    /// draws nothing.
    /// </summary>
    [Expose(typeof(ImageBuilderActionRenderer), "Signature")]
    public class SignatureRenderer : ImageBuilderActionRenderer<Signature>
    {
        protected override Task RenderAsync(MessageProcessorViewModel messageProcessorViewModel, FieldForce.Model.Imdb imdb, string prefix, SKCanvas canvas, Signature action)
        {
            var signature = SignatureData.Parse(imdb[BindableBase.PrefixDataSource(prefix, action.DataSource)]);
            var points = signature?.Strokes.SelectMany(s => s.Points).ToArray();
            if (points == null || points.Length == 0)
            {
                return Task.CompletedTask;
            }
            var left = points.Min(p => p.X);
            var top = points.Min(p => p.Y);
            // A flat signature (a single line) is given a size of 1 across it, so it still scales.
            var width = Math.Max(points.Max(p => p.X) - left, 1);
            var height = Math.Max(points.Max(p => p.Y) - top, 1);
            // The stroke thickness is kept inside the box.
            var inset = action.Thickness / 2;
            var scale = (float)Math.Min((action.Width - action.Thickness) / width, (action.Height - action.Thickness) / height);
            var xOffset = action.X + inset + (float)(action.Width - action.Thickness - width * scale) / 2;
            var yOffset = action.Y + inset + (float)(action.Height - action.Thickness - height * scale) / 2;
            using (var paint = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Stroke, StrokeWidth = action.Thickness, StrokeCap = SKStrokeCap.Round, StrokeJoin = SKStrokeJoin.Round, Color = ColorParser.ParseSkColor(action.Foreground) })
            {
                foreach (var stroke in signature.Strokes.Where(s => s.Points.Count > 0))
                {
                    using (var path = new SKPath())
                    {
                        path.MoveTo(xOffset + (float)(stroke.Points[0].X - left) * scale, yOffset + (float)(stroke.Points[0].Y - top) * scale);
                        foreach (var point in stroke.Points.Skip(1))
                        {
                            path.LineTo(xOffset + (float)(point.X - left) * scale, yOffset + (float)(point.Y - top) * scale);
                        }
                        canvas.DrawPath(path, paint);
                    }
                }
            }
            return Task.CompletedTask;
        }
    }
}
