using System;
using FieldForce.Core;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// The sync sign, two arrows round a circle in the Foreground colour, turning while IsBusy;
    /// when HasFailed a "!" badge in the badge colours shows at its top right.
    /// </summary>
    public class SyncIndicator : SKCanvasView
    {
        public static readonly BindableProperty IsBusyProperty = Create(nameof(IsBusy), typeof(bool), false);
        public static readonly BindableProperty HasFailedProperty = Create(nameof(HasFailed), typeof(bool), false);
        public static readonly BindableProperty ForegroundProperty = Create(nameof(Foreground), typeof(Color), Color.Default);
        public static readonly BindableProperty BadgeBackgroundProperty = Create(nameof(BadgeBackground), typeof(Color), Color.Red);
        public static readonly BindableProperty BadgeForegroundProperty = Create(nameof(BadgeForeground), typeof(Color), Color.White);
        public static readonly BindableProperty ScaleFactorProperty = Create(nameof(ScaleFactor), typeof(float), 1f);

        static BindableProperty Create(string name, Type type, object defaultValue) =>
            BindableProperty.Create(name, type, typeof(SyncIndicator), defaultValue, propertyChanged: (s, o, n) => s.Cast<SyncIndicator>().Update());

        const string SpinAnimation = "Spin";
        float _angle;

        public bool IsBusy { get => (bool)GetValue(IsBusyProperty); set => SetValue(IsBusyProperty, value); }

        public bool HasFailed { get => (bool)GetValue(HasFailedProperty); set => SetValue(HasFailedProperty, value); }

        public Color Foreground { get => (Color)GetValue(ForegroundProperty); set => SetValue(ForegroundProperty, value); }

        public Color BadgeBackground { get => (Color)GetValue(BadgeBackgroundProperty); set => SetValue(BadgeBackgroundProperty, value); }

        public Color BadgeForeground { get => (Color)GetValue(BadgeForegroundProperty); set => SetValue(BadgeForegroundProperty, value); }

        /// <summary>
        /// Device pixels per unit; the arrows are 3 units thick.
        /// </summary>
        public float ScaleFactor { get => (float)GetValue(ScaleFactorProperty); set => SetValue(ScaleFactorProperty, value); }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            Update();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            Update();
        }

        /// <summary>
        /// Turns while busy, and repaints. After each turn it goes on only while the view is on a
        /// page, so a view taken off its page stops; being placed or laid out again restarts it.
        /// </summary>
        void Update()
        {
            if (IsBusy)
            {
                if (!this.AnimationIsRunning(SpinAnimation))
                    new Animation(a => { _angle = (float)a; InvalidateSurface(); }, 0, 360)
                        .Commit(this, SpinAnimation, length: 1000, easing: Easing.Linear, repeat: () => IsBusy && IsOnPage());
            }
            else
            {
                this.AbortAnimation(SpinAnimation);
                _angle = 0;
            }
            InvalidateSurface();
        }

        bool IsOnPage()
        {
            for (var element = Parent; element != null; element = element.Parent)
                if (element is Page)
                    return true;
            return false;
        }

        protected override void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            var canvas = e.Surface.Canvas;
            canvas.Clear(SKColors.Transparent);
            var thickness = 3 * ScaleFactor;
            var size = Math.Min(e.Info.Width, e.Info.Height);
            var radius = size / 2 - thickness * 2;
            if (radius <= 0)
                return;
            var centre = new SKPoint(e.Info.Width / 2f, e.Info.Height / 2f);
            using (var paint = new SKPaint { IsAntialias = true, IsStroke = true, StrokeWidth = thickness, StrokeCap = SKStrokeCap.Round, Color = Foreground.ToSKColor() })
            {
                canvas.Save();
                canvas.RotateDegrees(_angle, centre.X, centre.Y);
                var rect = new SKRect(centre.X - radius, centre.Y - radius, centre.X + radius, centre.Y + radius);
                // Two arcs of 140 degrees, each ending in an arrow head.
                foreach (var start in new[] { -70f, 110f })
                {
                    using (var arc = new SKPath())
                    {
                        arc.AddArc(rect, start, 140);
                        canvas.DrawPath(arc, paint);
                    }
                    var end = (start + 140) * (float)Math.PI / 180;
                    var tip = new SKPoint(centre.X + radius * (float)Math.Cos(end), centre.Y + radius * (float)Math.Sin(end));
                    // The head's two strokes point back along the arc, 45 degrees either side.
                    var back = end - (float)Math.PI / 2;
                    var head = thickness * 2;
                    foreach (var side in new[] { -Math.PI / 4, Math.PI / 4 })
                        canvas.DrawLine(tip.X, tip.Y, tip.X + head * (float)Math.Cos(back + side), tip.Y + head * (float)Math.Sin(back + side), paint);
                }
                canvas.Restore();
            }
            if (!HasFailed)
                return;
            var badge = size / 5f;
            var badgeCentre = new SKPoint(e.Info.Width - badge, badge);
            using (var paint = new SKPaint { IsAntialias = true, Color = BadgeBackground.ToSKColor() })
            {
                canvas.DrawCircle(badgeCentre, badge, paint);
                paint.Color = BadgeForeground.ToSKColor();
                paint.TextSize = badge * 1.5f;
                paint.TextAlign = SKTextAlign.Center;
                paint.FakeBoldText = true;
                canvas.DrawText("!", badgeCentre.X, badgeCentre.Y + paint.TextSize / 3, paint);
            }
        }
    }
}
