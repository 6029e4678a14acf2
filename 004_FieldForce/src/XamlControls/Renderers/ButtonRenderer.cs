using System.Windows.Input;
using SkiaSharp;

namespace FieldForce.XamlControls.Renderers
{
    /// <summary>
    /// A button drawn around Renderer in the item colours; a tap runs Command.
    /// </summary>
    public class ButtonRenderer : Renderer
    {
        public SKColor ItemBackground { get; set; }

        public SKColor ItemForeground { get; set; }

        public SKColor HighlightBackground { get; set; }

        public SKColor HighlightForeground { get; set; }

        public ICommand Command { get; set; }

        public Renderer Renderer { get; set; }

        public override float Measure(float width) => Renderer?.Measure(width) ?? 0;

        public override void Render(SKCanvas canvas, SKRect region, SKColor foreground)
        {
            using (var paint = new SKPaint { Color = ItemBackground })
                canvas.DrawRect(region, paint);
            Renderer?.Render(canvas, region, ItemForeground);
        }

        public override bool Tap(SKPoint point, SKRect region)
        {
            if (Command?.CanExecute(null) != true)
                return false;
            Command.Execute(null);
            return true;
        }
    }
}
