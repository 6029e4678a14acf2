using System;
using System.Collections.Specialized;
using FieldForce.Core;
using FieldForce.Model;
using FieldForce.Model.Controls;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Point = FieldForce.Model.Point;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// Shows a damage check's photo (a file of the job) fitted into the view, with its strokes and
    /// its numbered markers over it, drawn as the damage check renderer of headers draws them; a
    /// tap on the photo runs OnTappedCommand with the point in the photo's pixels.
    /// </summary>
    public class DamageCheckViewer : FittedImageCanvas
    {
        public static readonly BindableProperty ManagerProperty = BindableProperty.Create(nameof(Manager), typeof(Manager), typeof(DamageCheckViewer), null, propertyChanged: (s, o, n) => ((DamageCheckViewer)s).LoadBitmap());
        public static readonly BindableProperty DamageCheckDataProperty = BindableProperty.Create(nameof(DamageCheckData), typeof(DamageCheckData), typeof(DamageCheckViewer), null, propertyChanged: (s, o, n) => ((DamageCheckViewer)s).OnDamageCheckDataChanged((DamageCheckData)o, (DamageCheckData)n));
        public static readonly BindableProperty MessageProperty = BindableProperty.Create(nameof(Message), typeof(Message), typeof(DamageCheckViewer), null, propertyChanged: (s, o, n) => ((DamageCheckViewer)s).LoadBitmap());

        string _loadedFilename;

        public Manager Manager { get => (Manager)GetValue(ManagerProperty); set => SetValue(ManagerProperty, value); }

        public DamageCheckData DamageCheckData { get => (DamageCheckData)GetValue(DamageCheckDataProperty); set => SetValue(DamageCheckDataProperty, value); }

        /// <summary>
        /// The job the photo is a file of.
        /// </summary>
        public Message Message { get => (Message)GetValue(MessageProperty); set => SetValue(MessageProperty, value); }

        /// <summary>
        /// Markers placed on the page are added to the shown data's list, so they are drawn as they
        /// come.
        /// </summary>
        void OnDamageCheckDataChanged(DamageCheckData oldData, DamageCheckData newData)
        {
            if (oldData != null)
            {
                oldData.Markers.CollectionChanged -= OnMarkersChanged;
                oldData.Strokes.CollectionChanged -= OnMarkersChanged;
            }
            if (newData != null)
            {
                newData.Markers.CollectionChanged += OnMarkersChanged;
                newData.Strokes.CollectionChanged += OnMarkersChanged;
            }
            LoadBitmap();
        }

        void OnMarkersChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            InvalidateSurface();
        }

        void LoadBitmap()
        {
            var filename = DamageCheckData?.Filename;
            if (filename != _loadedFilename || _bitmap == null)
            {
                var bitmap = _bitmap;
                _bitmap = null;
                _loadedFilename = null;
                bitmap?.Dispose();
                if (Manager != null && Message != null && filename.HasContent())
                {
                    try
                    {
                        var data = Manager.LoadMessageData(Message, filename);
                        _bitmap = data == null ? null : SKBitmap.Decode(data);
                        _loadedFilename = filename;
                    }
                    catch (Exception ex)
                    {
                        Manager.Log(ex, $"Failed to load the damage check photo {filename}");
                    }
                }
            }
            InvalidateSurface();
        }

        protected override void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            var canvas = e.Surface.Canvas;
            canvas.Clear(Manager?.Branding?.ItemBackground.ToSKColor() ?? SKColors.Transparent);
            var data = DamageCheckData;
            if (_bitmap != null && data != null)
            {
                _scale = DrawFitted(canvas, e.Info);

                canvas.Save();
                canvas.ClipRect(_imageRect);
                // Line weights and marker sizes are relative to an 800-pixel picture, as the
                // renderer's are.
                var strokeScale = Math.Max(_imageRect.Width, _imageRect.Height) / 800;
                foreach (var stroke in data.Strokes)
                {
                    using (var paint = new SKPaint { IsAntialias = true, StrokeWidth = (float)stroke.Weight * strokeScale, Style = SKPaintStyle.Stroke, Color = ColorParser.ParseSkColor(stroke.Colour ?? "#000000") })
                    using (var path = new SKPath())
                    {
                        var first = true;
                        foreach (var p in stroke.Points)
                        {
                            var x = _imageRect.Left + (float)p.X * _scale;
                            var y = _imageRect.Top + (float)p.Y * _scale;
                            if (first)
                                path.MoveTo(x, y);
                            else
                                path.LineTo(x, y);
                            first = false;
                        }
                        canvas.DrawPath(path, paint);
                    }
                }
                foreach (var marker in data.Markers)
                {
                    var x = _imageRect.Left + (float)marker.X * _scale;
                    var y = _imageRect.Top + (float)marker.Y * _scale;
                    using (var fill = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Fill, Color = ColorParser.ParseSkColor(marker.Color ?? "#FF0000").WithAlpha(204) })
                    using (var text = new SKPaint { IsAntialias = true, Color = ColorParser.ParseSkColor(marker.TextColor ?? "#FFFFFF"), TextSize = 24 * strokeScale, TextAlign = SKTextAlign.Center })
                    {
                        canvas.DrawCircle(x, y, 20 * strokeScale, fill);
                        canvas.DrawText(marker.MarkerCode.ToString(), x, y + text.TextSize / 3, text);
                    }
                }
                canvas.Restore();
            }
            // Handlers of PaintSurface see the finished picture.
            base.OnPaintSurface(e);
        }
    }
}
