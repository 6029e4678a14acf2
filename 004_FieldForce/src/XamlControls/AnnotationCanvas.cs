using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Effects;
using FieldForce.Model;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Point = FieldForce.Model.Point;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// Shows the image of an annotation with its defects marked on it, numbered; a tap on the image
    /// runs OnTappedCommand with the tapped point. Points are in the image's coordinates when it is
    /// scaled to ScaleWidth wide (the image's own width when ScaleWidth is not set), so the marks
    /// stay where they were put whatever the size of the view.
    /// </summary>
    public class AnnotationCanvas : SKCanvasView, IInteractionHub
    {
        public static readonly BindableProperty ManagerProperty = BindableProperty.Create(nameof(Manager), typeof(Manager), typeof(AnnotationCanvas), null, propertyChanged: (s, o, n) => ((AnnotationCanvas)s).LoadBitmap());
        public static readonly BindableProperty BrandingProperty = BindableProperty.Create(nameof(Branding), typeof(Branding), typeof(AnnotationCanvas), null, propertyChanged: (s, o, n) => ((AnnotationCanvas)s).InvalidateSurface());
        public static readonly BindableProperty ImagePathProperty = BindableProperty.Create(nameof(ImagePath), typeof(string), typeof(AnnotationCanvas), null, propertyChanged: (s, o, n) => ((AnnotationCanvas)s).LoadBitmap());
        public static readonly BindableProperty DefectsProperty = BindableProperty.Create(nameof(Defects), typeof(Annotation.Defect[]), typeof(AnnotationCanvas), null, propertyChanged: (s, o, n) => ((AnnotationCanvas)s).OnDefectsChanged((Annotation.Defect[])o, (Annotation.Defect[])n));
        public static readonly BindableProperty OnTappedCommandProperty = BindableProperty.Create(nameof(OnTappedCommand), typeof(ICommand), typeof(AnnotationCanvas));
        public static readonly BindableProperty DisplayHeightProperty = BindableProperty.Create(nameof(DisplayHeight), typeof(int), typeof(AnnotationCanvas), 0, propertyChanged: (s, o, n) => ((AnnotationCanvas)s).HeightRequest = (int)n > 0 ? (int)n : -1);
        public static readonly BindableProperty ScaleWidthProperty = BindableProperty.Create(nameof(ScaleWidth), typeof(double), typeof(AnnotationCanvas), 0d, propertyChanged: (s, o, n) => ((AnnotationCanvas)s).InvalidateSurface());

        SKBitmap _bitmap;

        /// <summary>
        /// Where the image was last drawn, in the view's pixels, and how many pixels one unit of
        /// the image's coordinates takes; a tap is read back through them.
        /// </summary>
        SKRect _imageRect;
        float _scale;

        public AnnotationCanvas()
        {
            InteractionEffect.SetInteractionHub(this, this);
        }

        public Manager Manager { get => (Manager)GetValue(ManagerProperty); set => SetValue(ManagerProperty, value); }

        public Branding Branding { get => (Branding)GetValue(BrandingProperty); set => SetValue(BrandingProperty, value); }

        /// <summary>
        /// The image as "package:path" of a file in a configuration package.
        /// </summary>
        public string ImagePath { get => (string)GetValue(ImagePathProperty); set => SetValue(ImagePathProperty, value); }

        public Annotation.Defect[] Defects { get => (Annotation.Defect[])GetValue(DefectsProperty); set => SetValue(DefectsProperty, value); }

        /// <summary>
        /// Run with the tapped <see cref="Point"/> in the image's coordinates.
        /// </summary>
        public ICommand OnTappedCommand { get => (ICommand)GetValue(OnTappedCommandProperty); set => SetValue(OnTappedCommandProperty, value); }

        /// <summary>
        /// The height the view asks for; 0 (the default) takes the room it is given.
        /// </summary>
        public int DisplayHeight { get => (int)GetValue(DisplayHeightProperty); set => SetValue(DisplayHeightProperty, value); }

        /// <summary>
        /// The width the image is taken to have for the marks' coordinates; 0 (the default) is its
        /// width in pixels.
        /// </summary>
        public double ScaleWidth { get => (double)GetValue(ScaleWidthProperty); set => SetValue(ScaleWidthProperty, value); }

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
        /// A tap on the image runs OnTappedCommand with the point in the image's coordinates; a tap
        /// beside the image, or before it is drawn, does nothing.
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

        void LoadBitmap()
        {
            var bitmap = _bitmap;
            _bitmap = null;
            bitmap?.Dispose();
            var path = ImagePath;
            if (Manager != null && !string.IsNullOrEmpty(path) && path.Contains(":"))
            {
                try
                {
                    var data = Manager.LoadConfigurationData(path.SubstringBefore(":"), path.SubstringAfter(":"));
                    _bitmap = data == null ? null : SKBitmap.Decode(data);
                }
                catch (Exception ex)
                {
                    Manager.Log(ex, $"Failed to load the annotation image {path}");
                }
            }
            InvalidateSurface();
        }

        /// <summary>
        /// A defect's number or colour may change after it is shown (numbers are given again when
        /// one is deleted), so the marks are drawn again then.
        /// </summary>
        void OnDefectsChanged(Annotation.Defect[] oldDefects, Annotation.Defect[] newDefects)
        {
            foreach (var defect in oldDefects ?? Enumerable.Empty<Annotation.Defect>())
                defect.PropertyChanged -= OnDefectChanged;
            foreach (var defect in newDefects ?? Enumerable.Empty<Annotation.Defect>())
                defect.PropertyChanged += OnDefectChanged;
            InvalidateSurface();
        }

        void OnDefectChanged(object sender, PropertyChangedEventArgs e)
        {
            InvalidateSurface();
        }

        /// <summary>
        /// The image fitted into the view with its shape kept, centred, and a numbered circle on it
        /// at each defect, in the defect's MarkerColour (the branding's highlight colours
        /// otherwise).
        /// </summary>
        protected override void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            var canvas = e.Surface.Canvas;
            canvas.Clear(Branding?.PageBackground.ToSKColor() ?? SKColors.Transparent);
            if (_bitmap != null)
            {
                var fit = Math.Min((float)e.Info.Width / _bitmap.Width, (float)e.Info.Height / _bitmap.Height);
                var width = _bitmap.Width * fit;
                var height = _bitmap.Height * fit;
                _imageRect = SKRect.Create((e.Info.Width - width) / 2, (e.Info.Height - height) / 2, width, height);
                _scale = width / (float)(ScaleWidth > 0 ? ScaleWidth : _bitmap.Width);
                using (var paint = new SKPaint { IsAntialias = true, FilterQuality = SKFilterQuality.Medium })
                    canvas.DrawBitmap(_bitmap, _imageRect, paint);

                var density = Manager?.ScaleFactor ?? 1f;
                var background = Branding?.HighlightBackground.ToSKColor() ?? SKColors.Red;
                var foreground = Branding?.HighlightForeground.ToSKColor() ?? SKColors.White;
                foreach (var defect in Defects ?? new Annotation.Defect[0])
                {
                    var x = _imageRect.Left + (float)defect.X * _scale;
                    var y = _imageRect.Top + (float)defect.Y * _scale;
                    using (var fill = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Fill, Color = string.IsNullOrEmpty(defect.MarkerColour) ? background : ColorParser.ParseSkColor(defect.MarkerColour) })
                    using (var text = new SKPaint { IsAntialias = true, Color = foreground, TextSize = 14 * density, TextAlign = SKTextAlign.Center, FakeBoldText = true })
                    {
                        canvas.DrawCircle(x, y, 12 * density, fill);
                        canvas.DrawText(defect.Number.ToString(), x, y + text.TextSize / 3, text);
                    }
                }
            }
            // Handlers of PaintSurface see the finished picture.
            base.OnPaintSurface(e);
        }
    }
}
