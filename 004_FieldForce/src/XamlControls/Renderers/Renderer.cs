using SkiaSharp;

namespace FieldForce.XamlControls.Renderers
{
    /// <summary>
    /// Draws one part of a form row on a Canvas: the height it needs at a width, then the drawing
    /// in its region.
    /// </summary>
    public abstract class Renderer
    {
        public abstract float Measure(float width);

        public abstract void Render(SKCanvas canvas, SKRect region, SKColor foreground);

        /// <summary>
        /// A touch at point; true when the renderer acted on it.
        /// </summary>
        public virtual bool Tap(SKPoint point, SKRect region) => false;
    }
}
