/*
 * Paints a Skia bitmap scaled to fit inside the view without changing its aspect ratio, centred on
 * the page background color from Manager.Branding. Nothing is painted until Manager is set.
 * Changing Bitmap or Manager triggers a repaint, and a null Bitmap shows only the background.
 */
namespace FieldForce.XamlControls;

using FieldForce.Core;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using System;
using Xamarin.Forms;

public class BitmapCanvas : SKCanvasView
{
    public static readonly BindableProperty BitmapProperty = BindableProperty.Create(nameof(Bitmap), typeof(SKBitmap), typeof(BitmapCanvas), null, BindingMode.TwoWay, propertyChanged: (s, o, n) => s.Cast<BitmapCanvas>().InvalidateSurface());
    public static readonly BindableProperty ManagerProperty = BindableProperty.Create(nameof(Manager), typeof(Manager), typeof(BitmapCanvas), null, BindingMode.TwoWay, propertyChanged: (s, o, n) => s.Cast<BitmapCanvas>().InvalidateSurface());

    protected override void OnPaintSurface(SKPaintSurfaceEventArgs e)
    {
        if (Manager == null)
            return;

        // Clearing with the branding color also fills the empty bars left beside or above the
        // fitted bitmap.
        e.Surface.Canvas.Clear(Manager.Branding.PageBackground.ToSKColor());

        if (Bitmap != null)
        {
            // Taking the smaller of the two ratios makes the whole bitmap fit. For example, a
            // 400×300 surface and a 200×200 bitmap give ratios of 2 and 1.5, so the scale is 1.5
            // and the bitmap is drawn 300×300 at x=50, y=0.
            var xwidth = (float)e.Info.Width / (float)Bitmap.Width;
            var yheight = (float)e.Info.Height / (float)Bitmap.Height;
            var scale = Math.Min(xwidth, yheight);

            var targetWidth = Bitmap.Width * scale;
            var targetHeight = Bitmap.Height * scale;

            var targetX = (e.Info.Width - targetWidth) / 2f;
            var targetY = (e.Info.Height - targetHeight) / 2f;

            var source = new SKRect(0, 0, Bitmap.Width, Bitmap.Height);
            var target = new SKRect(targetX, targetY, targetX + targetWidth, targetY + targetHeight);

            using (var paint = new SKPaint() { IsAntialias = true, IsDither = true })
                e.Surface.Canvas.DrawBitmap(Bitmap, source, target, paint);
        }
    }

    public SKBitmap Bitmap
    {
        get { return (SKBitmap)GetValue(BitmapProperty); }
        set { SetValue(BitmapProperty, value); }
    }

    public Manager Manager
    {
        get { return (Manager)GetValue(ManagerProperty); }
        set { SetValue(ManagerProperty, value); }
    }
}
