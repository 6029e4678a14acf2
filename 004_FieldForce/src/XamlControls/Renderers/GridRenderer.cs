using System.Linq;
using FieldForce.Model.Header;
using SkiaSharp;

namespace FieldForce.XamlControls.Renderers
{
    /// <summary>
    /// Stacks its renderers, one a row: a Pixel row is Value high, an Auto row as high as its
    /// renderer needs, and Star rows share what is left.
    /// </summary>
    public class GridRenderer : Renderer
    {
        public LayoutDefinition[] Rows { get; set; } = new LayoutDefinition[0];

        public Renderer[] Renderers { get; set; } = new Renderer[0];

        public override float Measure(float width) => Heights(width, null).Sum();

        public override void Render(SKCanvas canvas, SKRect region, SKColor foreground)
        {
            var top = region.Top;
            var heights = Heights(region.Width, region.Height);
            for (var i = 0; i < heights.Length; i++)
            {
                if (i < Renderers.Length)
                    Renderers[i].Render(canvas, new SKRect(region.Left, top, region.Right, top + heights[i]), foreground);
                top += heights[i];
            }
        }

        public override bool Tap(SKPoint point, SKRect region)
        {
            var top = region.Top;
            var heights = Heights(region.Width, region.Height);
            for (var i = 0; i < heights.Length && i < Renderers.Length; i++)
            {
                var row = new SKRect(region.Left, top, region.Right, top + heights[i]);
                if (row.Contains(point))
                    return Renderers[i].Tap(point, row);
                top += heights[i];
            }
            return false;
        }

        float[] Heights(float width, float? height)
        {
            var heights = Rows.Select((r, i) => r.Unit == Unit.Pixel ? r.Value : r.Unit == Unit.Auto && i < Renderers.Length ? Renderers[i].Measure(width) : 0f).ToArray();
            var stars = Rows.Where(r => r.Unit == Unit.Star).Sum(r => r.Value);
            if (height.HasValue && stars > 0)
            {
                var rest = System.Math.Max(0, height.Value - heights.Sum());
                for (var i = 0; i < Rows.Length; i++)
                    if (Rows[i].Unit == Unit.Star)
                        heights[i] = rest * Rows[i].Value / stars;
            }
            return heights;
        }

        public class LayoutDefinition
        {
            public Unit Unit { get; set; }

            public float Value { get; set; }
        }
    }
}
