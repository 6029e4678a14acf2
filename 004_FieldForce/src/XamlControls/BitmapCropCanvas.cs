/*
 * Shows a bitmap scaled to fit the view and centred, draws an editable crop rectangle over it, and
 * can return the cropped region as a new bitmap. The crop rectangle is kept in bitmap pixel
 * coordinates. Each paint computes the bitmap-to-view matrix and stores its inverse. The touch
 * handlers use that inverse to map finger positions back into bitmap space, so touches only map
 * correctly after at least one paint. A drag grabs one corner on Down, moves it on each Move and
 * is released on Up.
 */
using FieldForce.Core;
using FieldForce.Effects;
using FieldForce.Model;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Point = FieldForce.Model.Point;


namespace FieldForce.XamlControls
{
    public class BitmapCropCanvas : SKCanvasView, IInteractionHub
    {
        /// <summary>
        /// Length of each corner bracket arm in view pixels; it is applied after mapping to the
        /// view, so brackets keep the same on-screen size at any zoom.
        /// </summary>
        private const int Corner = 50;
        /// <summary>
        /// Touch hit radius in view pixels. Down converts it to bitmap pixels.
        /// </summary>
        private const int Radius = 100;

        private SKMatrix _inverseBitmapMatrix = new SKMatrix();
        /// <summary>
        /// Only key 1 is ever used, so at most one corner drag is active at a time.
        /// </summary>
        private Dictionary<long,TouchPoint> TouchPoints { get; } = new Dictionary<long, TouchPoint>();

        private CroppingRectangle CroppingRect { get; set; }

        SKPaint CornerStroke { get; }= new SKPaint
        {
            Style = SKPaintStyle.Stroke,
            Color = SKColors.White,
            StrokeWidth = 10,
        };

        SKPaint EdgeStroke { get; } = new SKPaint
        {
            Style = SKPaintStyle.Stroke,
            Color = SKColors.White,
            StrokeWidth = 2
        };

        public BitmapCropCanvas()
        {
           // Registers this view as its own interaction hub, which is what the Down, Move and Up
           // handlers below are attached to.
           InteractionEffect.SetInteractionHub(this, this);
        }

        public bool FilterInContact => true;

        /// <summary>
        /// A new bitmap resets the crop to cover the whole image. A null bitmap keeps the previous
        /// crop rectangle but still redraws.
        /// </summary>
        private void OnBitmapChanged()
        {
            if (Bitmap != null)
            {
                var rect = new SKRect(0, 0, Bitmap.Width, Bitmap.Height);
                CroppingRect = new CroppingRectangle(rect, null);
            }
            InvalidateSurface();
        }

        /// <summary>
        /// Needs a crop rectangle, so Bitmap must have been set first. Width and height are
        /// truncated to whole pixels, and the source region is copied 1:1 into a new bitmap of that
        /// size.
        /// </summary>
        public SKBitmap CroppedBitmap
        {
            get
            {
                var rect = CroppingRect.Rect;
                var bitmap = new SKBitmap((int)rect.Width,(int)rect.Height, false);
                var destRect = new SKRect(0, 0, rect.Width, rect.Height);
                var sourceRect2 = new SKRect(rect.Left, rect.Top, rect.Right, rect.Bottom);

                using (var canvas = new SKCanvas(bitmap))
                    canvas.DrawBitmap(Bitmap, sourceRect2, destRect);
                return bitmap;
            }
        }

        protected override void OnPaintSurface(SKPaintSurfaceEventArgs args)
        {
            base.OnPaintSurface(args);

            var info = args.Info;
            var canvas = args.Surface.Canvas;

            if (Manager != null)
                args.Surface.Canvas.Clear(Manager.Branding.PageBackground.ToSKColor());

            if (Bitmap == null || Manager == null) return;

            // The scale fits the whole bitmap inside the view. For example, with a 1000x800 view
            // and a 2000x1000 bitmap, ratio = min(0.5, 0.8) = 0.5. The image is drawn 1000x500
            // with offsetX 0 and offsetY 150, which letterboxes it vertically.
            var ratio = System.Math.Min((float)info.Width / Bitmap.Width, (float)info.Height / Bitmap.Height);
            var offsetX = (info.Width - (ratio * Bitmap.Width)) / 2;
            var offsetY = (info.Height - (ratio * Bitmap.Height)) / 2;
            var rect = new SKRect(offsetX, offsetY, offsetX + (ratio * Bitmap.Width), offsetY + (ratio * Bitmap.Height));

            canvas.DrawBitmap(Bitmap, rect);

            var bitmapMatrix = SKMatrix.MakeIdentity();
            
            bitmapMatrix.SetScaleTranslate(ratio,ratio,offsetX,offsetY);

            // Converts the crop rectangle from bitmap pixels into view pixels for drawing.
            var croppingRect2 = bitmapMatrix.MapRect(CroppingRect.Rect);

            canvas.DrawRect(croppingRect2,EdgeStroke);

            // Each corner gets an L shape made of two arms that meet at that corner.
            using (var path = new SKPath())
            {
                path.MoveTo(croppingRect2.Left,croppingRect2.Top+Corner);
                path.LineTo(croppingRect2.Left,croppingRect2.Top);
                path.LineTo(croppingRect2.Left+Corner,croppingRect2.Top);

                path.MoveTo(croppingRect2.Right-Corner,croppingRect2.Top);
                path.LineTo(croppingRect2.Right,croppingRect2.Top);
                path.LineTo(croppingRect2.Right,croppingRect2.Top+Corner);

                path.MoveTo(croppingRect2.Right,croppingRect2.Bottom-Corner);
                path.LineTo(croppingRect2.Right,croppingRect2.Bottom);
                path.LineTo(croppingRect2.Right-Corner,croppingRect2.Bottom);

                path.MoveTo(croppingRect2.Left+Corner,croppingRect2.Bottom);
                path.LineTo(croppingRect2.Left,croppingRect2.Bottom);
                path.LineTo(croppingRect2.Left,croppingRect2.Bottom-Corner);

                canvas.DrawPath(path,CornerStroke);
            }


            // Saved for the touch handlers to map view points back into bitmap pixels.
            bitmapMatrix.TryInvert(out _inverseBitmapMatrix);
        }

        public void Down(params Point[] points)
        {
            var pt = points.LastOrDefault();
            if(pt==null || CroppingRect==null) return;
            var pixel = ConvertToPixel(pt);
            var pt2 = _inverseBitmapMatrix.MapPoint(pixel);

            // Scales the view-space radius into bitmap pixels. A 4000-pixel-wide bitmap shown 1000
            // wide gives an inverse ScaleX of 4, so the radius becomes 400.
            var radius = _inverseBitmapMatrix.ScaleX * Radius;

            var index = CroppingRect.HitTest(pt2, radius);

            // A new drag starts only if no drag is active.
            if (index != -1 && !TouchPoints.ContainsKey(1))
            {
                var touchPoint = new TouchPoint
                {
                    CornerIndex = index,
                    Offset = pt2-CroppingRect.Corners[index],
                };

                TouchPoints.Add(1, touchPoint);
            }

        }

        public void Move(params Point[] points)
        {
           var pt = points.LastOrDefault();
            if (pt == null) return;
            var pixel = ConvertToPixel(pt);
            var pt2 = _inverseBitmapMatrix.MapPoint(pixel);

            // Moves are ignored unless Down started a drag, which also guarantees that
            // CroppingRect is set.
            if (TouchPoints.ContainsKey(1))
            {
                var touchPoint = TouchPoints[1];

                CroppingRect.MoveCorner(touchPoint.CornerIndex,pt2-touchPoint.Offset);
                InvalidateSurface();

            }
        }

        public void Up(params Point[] points)
        {
            if (TouchPoints.ContainsKey(1))
            {
                TouchPoints.Remove(1);
            }
        }

        public void Tapped(Point point)
        {
           
        }

        /// <summary>
        /// The incoming coordinates are used unchanged, so they must already be in the paint
        /// surface's pixel units.
        /// </summary>
        SKPoint ConvertToPixel(Point pt)
        {
            return new SKPoint((float)pt.X, (float)pt.Y);
        }


        public static readonly BindableProperty BitmapProperty = BindableProperty.Create("Bitmap",
            typeof(SKBitmap), typeof(BitmapCropCanvas), null, propertyChanged: (s, o, n) => s.Cast<BitmapCropCanvas>().OnBitmapChanged());

        public SKBitmap Bitmap
        {
            get => (SKBitmap)GetValue(BitmapProperty);
            set => SetValue(BitmapProperty, value);
        }

        public static readonly BindableProperty ManagerProperty = BindableProperty.Create("Manager",
            typeof(Manager), typeof(BitmapCropCanvas),null,propertyChanged:(s,o,n)=>s.Cast<BitmapCropCanvas>().InvalidateSurface());

        public Manager Manager
        {
            get => (Manager)GetValue(ManagerProperty);
            set => SetValue(ManagerProperty, value);
        }

        struct TouchPoint
        {
            public int CornerIndex { get; set; }
            public SKPoint Offset { get; set; }
        }
    }
}
