using System.Collections.Generic;
using System.Linq;
using SkiaSharp;
using Xamarin.Forms;
using Layout = FieldForce.Model.Header.Layout;

namespace FieldForce.XamlControls.Renderers
{
    /// <summary>
    /// Writes a header layout's labels and fields ("label: value"), a line each, inside Margin.
    /// </summary>
    public class LayoutRenderer : Renderer
    {
        const float LineHeight = 24;

        public Layout HeaderLayout { get; set; }

        public Thickness Margin { get; set; }

        IEnumerable<string> Lines => HeaderLayout == null ? Enumerable.Empty<string>()
            : HeaderLayout.Labels.Select(l => l.Label).Concat(HeaderLayout.Fields.Select(f => string.IsNullOrEmpty(f.Label) ? f.Value : $"{f.Label}: {f.Value}"));

        public override float Measure(float width) => Lines.Count() * LineHeight + (float)(Margin.Top + Margin.Bottom);

        public override void Render(SKCanvas canvas, SKRect region, SKColor foreground)
        {
            using (var paint = new SKPaint { Color = foreground, TextSize = 16, IsAntialias = true })
            {
                var y = region.Top + (float)Margin.Top;
                foreach (var line in Lines)
                {
                    y += LineHeight;
                    canvas.DrawText(line ?? string.Empty, region.Left + (float)Margin.Left, y - 6, paint);
                }
            }
        }
    }
}
