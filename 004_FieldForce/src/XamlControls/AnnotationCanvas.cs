using System;
using System.ComponentModel;
using System.Linq;
using FieldForce.Controls;
using FieldForce.Core;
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
    public class AnnotationCanvas : FittedImageCanvas
    {
        public static readonly BindableProperty ManagerProperty = BindableProperty.Create(nameof(Manager), typeof(Manager), typeof(AnnotationCanvas), null, propertyChanged: (s, o, n) => ((AnnotationCanvas)s).LoadBitmap());
        public static readonly BindableProperty BrandingProperty = BindableProperty.Create(nameof(Branding), typeof(Branding), typeof(AnnotationCanvas), null, propertyChanged: (s, o, n) => ((AnnotationCanvas)s).InvalidateSurface());
        public static readonly BindableProperty ImagePathProperty = BindableProperty.Create(nameof(ImagePath), typeof(string), typeof(AnnotationCanvas), null, propertyChanged: (s, o, n) => ((AnnotationCanvas)s).LoadBitmap());
        public static readonly BindableProperty DefectsProperty = BindableProperty.Create(nameof(Defects), typeof(Annotation.Defect[]), typeof(AnnotationCanvas), null, propertyChanged: (s, o, n) => ((AnnotationCanvas)s).OnDefectsChanged((Annotation.Defect[])o, (Annotation.Defect[])n));
        public static readonly BindableProperty DisplayHeightProperty = BindableProperty.Create(nameof(DisplayHeight), typeof(int), typeof(AnnotationCanvas), 0, propertyChanged: (s, o, n) => ((AnnotationCanvas)s).HeightRequest = (int)n > 0 ? (int)n : -1);
        public static readonly BindableProperty ScaleWidthProperty = BindableProperty.Create(nameof(ScaleWidth), typeof(double), typeof(AnnotationCanvas), 0d, propertyChanged: (s, o, n) => ((AnnotationCanvas)s).InvalidateSurface());

        public Manager Manager { get => (Manager)GetValue(ManagerProperty); set => SetValue(ManagerProperty, value); }

        public Branding Branding { get => (Branding)GetValue(BrandingProperty); set => SetValue(BrandingProperty, value); }

        /// <summary>
        /// The image as "package:path" of a file in a configuration package.
        /// </summary>
        public string ImagePath { get => (string)GetValue(ImagePathProperty); set => SetValue(ImagePathProperty, value); }

        public Annotation.Defect[] Defects { get => (Annotation.Defect[])GetValue(DefectsProperty); set => SetValue(DefectsProperty, value); }

        /// <summary>
        /// The height the view asks for; 0 (the default) takes the room it is given.
        /// </summary>
        public int DisplayHeight { get => (int)GetValue(DisplayHeightProperty); set => SetValue(DisplayHeightProperty, value); }

        /// <summary>
        /// The width the image is taken to have for the marks' coordinates; 0 (the default) is its
        /// width in pixels.
        /// </summary>
        public double ScaleWidth { get => (double)GetValue(ScaleWidthProperty); set => SetValue(ScaleWidthProperty, value); }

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
                _scale = _bitmap.Width * DrawFitted(canvas, e.Info) / (float)(ScaleWidth > 0 ? ScaleWidth : _bitmap.Width);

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
