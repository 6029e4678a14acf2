using System;
using System.Windows.Input;
using FieldForce.Core;
using FieldForce.Effects;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Point = FieldForce.Model.Point;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// A canvas that draws a bitmap fitted into the view with its shape kept, centred; a tap on the
    /// bitmap runs OnTappedCommand with the point read back through where the bitmap was drawn.
    /// </summary>
    public abstract class FittedImageCanvas : SKCanvasView, IInteractionHub
    {
        public static readonly BindableProperty OnTappedCommandProperty = BindableProperty.Create(nameof(OnTappedCommand), typeof(ICommand), typeof(FittedImageCanvas));

        protected SKBitmap _bitmap;

        /// <summary>
        /// Where the bitmap was last drawn, in the view's pixels, and how many view pixels one unit
        /// of the tapped point's coordinates takes.
        /// </summary>
        protected SKRect _imageRect;
        protected float _scale;

        protected FittedImageCanvas()
        {
            InteractionEffect.SetInteractionHub(this, this);
        }

        public ICommand OnTappedCommand { get => (ICommand)GetValue(OnTappedCommandProperty); set => SetValue(OnTappedCommandProperty, value); }

        #region IInteractionHub

        public bool FilterInContact => true;

        public void Down(Point[] points)
        {
        }

        public void Move(Point[] points)
        {
        }

        public void Up(Point[] points)
        {
        }

        /// <summary>
        /// A tap on the bitmap runs OnTappedCommand; a tap beside it, or before it is drawn, does
        /// nothing.
        /// </summary>
        public void Tapped(Point point)
        {
            if (_bitmap == null || _scale <= 0 || !_imageRect.Contains((float)point.X, (float)point.Y))
                return;
            var imagePoint = new Point((point.X - _imageRect.Left) / _scale, (point.Y - _imageRect.Top) / _scale);
            if (OnTappedCommand?.CanExecute(imagePoint) == true)
                OnTappedCommand.Execute(imagePoint);
        }

        #endregion

        /// <summary>
        /// Draws the bitmap fitted into the surface and keeps where it went; the scale it was drawn at.
        /// </summary>
        protected float DrawFitted(SKCanvas canvas, SKImageInfo info)
        {
            var fit = Math.Min((float)info.Width / _bitmap.Width, (float)info.Height / _bitmap.Height);
            var width = _bitmap.Width * fit;
            var height = _bitmap.Height * fit;
            _imageRect = SKRect.Create((info.Width - width) / 2, (info.Height - height) / 2, width, height);
            using (var paint = new SKPaint { IsAntialias = true, FilterQuality = SKFilterQuality.Medium })
                canvas.DrawBitmap(_bitmap, _imageRect, paint);
            return fit;
        }
    }
}
