using System;
using FieldForce.Core;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// A ring that fills clockwise from the top as Value goes from 0 to 1, in the Foreground
    /// colour over a faint full ring.
    /// </summary>
    public class ProgressIndicator : SKCanvasView
    {
        public static readonly BindableProperty ValueProperty = Create(nameof(Value), typeof(double), 0d);
        public static readonly BindableProperty ForegroundProperty = Create(nameof(Foreground), typeof(Color), Color.Default);
        public static readonly BindableProperty ScaleFactorProperty = Create(nameof(ScaleFactor), typeof(float), 1f);

        static BindableProperty Create(string name, Type type, object defaultValue) =>
            BindableProperty.Create(name, type, typeof(ProgressIndicator), defaultValue, propertyChanged: (s, o, n) => s.Cast<ProgressIndicator>().InvalidateSurface());

        /// <summary>
        /// The part done, from 0 to 1.
        /// </summary>
        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }

        public Color Foreground { get => (Color)GetValue(ForegroundProperty); set => SetValue(ForegroundProperty, value); }

        /// <summary>
        /// Device pixels per unit; the ring is 3 units thick.
        /// </summary>
        public float ScaleFactor { get => (float)GetValue(ScaleFactorProperty); set => SetValue(ScaleFactorProperty, value); }

        protected override void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            var canvas = e.Surface.Canvas;
            canvas.Clear(SKColors.Transparent);
            var thickness = 3 * ScaleFactor;
            var size = Math.Min(e.Info.Width, e.Info.Height) - thickness;
            if (size <= 0)
                return;
            var rect = SKRect.Create((e.Info.Width - size) / 2, (e.Info.Height - size) / 2, size, size);
            var color = Foreground.ToSKColor();
            using (var paint = new SKPaint { IsAntialias = true, IsStroke = true, StrokeWidth = thickness, Color = color.WithAlpha(0x40) })
            {
                canvas.DrawOval(rect, paint);
                paint.Color = color;
                paint.StrokeCap = SKStrokeCap.Round;
                using (var arc = new SKPath())
                {
                    arc.AddArc(rect, -90, 360 * (float)Math.Max(0, Math.Min(1, Value)));
                    canvas.DrawPath(arc, paint);
                }
            }
        }
    }
}
