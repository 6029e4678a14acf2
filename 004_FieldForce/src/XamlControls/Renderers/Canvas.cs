using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace FieldForce.XamlControls.Renderers
{
    /// <summary>
    /// Shows a Renderer: as high as it needs at the view's width, drawn in Foreground; a tap goes
    /// to the renderer.
    /// </summary>
    public class Canvas : SKCanvasView
    {
        public static readonly BindableProperty RendererProperty = BindableProperty.Create(nameof(Renderer), typeof(Renderer), typeof(Canvas), null, propertyChanged: (s, o, n) => ((Canvas)s).Changed());
        public static readonly BindableProperty ForegroundProperty = BindableProperty.Create(nameof(Foreground), typeof(Color), typeof(Canvas), Color.Default, propertyChanged: (s, o, n) => ((Canvas)s).Changed());

        public Canvas()
        {
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => Renderer?.Tap(new SKPoint((float)Width / 2, (float)Height / 2), new SKRect(0, 0, (float)Width, (float)Height))) });
        }

        public Renderer Renderer { get => (Renderer)GetValue(RendererProperty); set => SetValue(RendererProperty, value); }

        public Color Foreground { get => (Color)GetValue(ForegroundProperty); set => SetValue(ForegroundProperty, value); }

        /// <summary>
        /// For a canvas that no layout holds, such as the view a scanner's overlay shows by a code:
        /// ManualMeasure lays it out then.
        /// </summary>
        public bool EnableManualMeasure { get; set; }

        /// <summary>
        /// Lays the canvas out at its requested width and height (with EnableManualMeasure).
        /// </summary>
        public void ManualMeasure()
        {
            if (EnableManualMeasure)
                Layout(new Rectangle(X, Y, WidthRequest, HeightRequest));
        }

        void Changed()
        {
            InvalidateMeasure();
            InvalidateSurface();
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var width = double.IsInfinity(widthConstraint) ? 400 : widthConstraint;
            return new SizeRequest(new Size(width, Renderer?.Measure((float)width) ?? 0));
        }

        protected override void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            e.Surface.Canvas.Clear();
            Renderer?.Render(e.Surface.Canvas, new SKRect(0, 0, e.Info.Width, e.Info.Height), Foreground.ToSKColor());
        }
    }
}
