using System;
using System.Linq;
using FieldForce.Core;
using FieldForce.Model.Controls;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// Draws SignatureData's strokes in Foreground, scaled uniformly to fit the view and centred;
    /// no signature draws nothing.
    /// </summary>
    public class SignatureDisplay : SKCanvasView
    {
        public static readonly BindableProperty SignatureDataProperty = BindableProperty.Create(nameof(SignatureData), typeof(SignatureData), typeof(SignatureDisplay), null,
            propertyChanged: (s, o, n) => ((SignatureDisplay)s).InvalidateSurface());

        public static readonly BindableProperty ManagerProperty = BindableProperty.Create(nameof(Manager), typeof(Manager), typeof(SignatureDisplay), null,
            propertyChanged: (s, o, n) => ((SignatureDisplay)s).InvalidateSurface());

        public static readonly BindableProperty ForegroundProperty = BindableProperty.Create(nameof(Foreground), typeof(Color), typeof(SignatureDisplay), Color.Black,
            propertyChanged: (s, o, n) => ((SignatureDisplay)s).InvalidateSurface());

        public SignatureData SignatureData { get => (SignatureData)GetValue(SignatureDataProperty); set => SetValue(SignatureDataProperty, value); }

        /// <summary>
        /// Its ScaleFactor sets the line width, as on the signature page.
        /// </summary>
        public Manager Manager { get => (Manager)GetValue(ManagerProperty); set => SetValue(ManagerProperty, value); }

        /// <summary>
        /// The colour of the lines; black when Default.
        /// </summary>
        public Color Foreground { get => (Color)GetValue(ForegroundProperty); set => SetValue(ForegroundProperty, value); }

        protected override void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            var canvas = e.Surface.Canvas;
            canvas.Clear(SKColors.Transparent);
            var strokes = SignatureData?.Strokes.Where(s => s.Points.Count > 0).ToArray();
            if (strokes != null && strokes.Length > 0)
            {
                var points = strokes.SelectMany(s => s.Points).ToArray();
                var left = points.Min(p => p.X);
                var top = points.Min(p => p.Y);
                // A flat signature (a single line) is given a size of 1 across it, so it still scales.
                var width = Math.Max(points.Max(p => p.X) - left, 1);
                var height = Math.Max(points.Max(p => p.Y) - top, 1);
                var thickness = 2f * (Manager?.ScaleFactor ?? 1f);
                // The line is kept inside the view.
                var scale = Math.Min((e.Info.Width - thickness) / width, (e.Info.Height - thickness) / height);
                var xOffset = (e.Info.Width - width * scale) / 2;
                var yOffset = (e.Info.Height - height * scale) / 2;
                using (var paint = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Stroke, StrokeWidth = thickness, StrokeCap = SKStrokeCap.Round, StrokeJoin = SKStrokeJoin.Round, Color = Foreground.IsDefault ? SKColors.Black : Foreground.ToSKColor() })
                {
                    foreach (var stroke in strokes)
                    {
                        using (var path = new SKPath())
                        {
                            path.MoveTo((float)(xOffset + (stroke.Points[0].X - left) * scale), (float)(yOffset + (stroke.Points[0].Y - top) * scale));
                            foreach (var point in stroke.Points.Skip(1))
                                path.LineTo((float)(xOffset + (point.X - left) * scale), (float)(yOffset + (point.Y - top) * scale));
                            canvas.DrawPath(path, paint);
                        }
                    }
                }
            }
            base.OnPaintSurface(e);
        }
    }
}
