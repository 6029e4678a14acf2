/*
 * Renders the items of a header layout onto a Skia canvas: wrapped text for labels and fields, an
 * icon path for shapes, a thumbnail for images, and a thumbnail with strokes and numbered markers
 * for damage checks. Each renderer takes its item and definition from the generic base and listens
 * for item property changes. When its measured size can change, it asks the LayoutCanvas for a new
 * layout with Invalidate; otherwise it asks only for a repaint with InvalidateSurface. Measure
 * works in layout units and, for text, stores the wrapped lines. Render scales sizes by Density
 * and aligns content within the assigned Region, drawing nothing until the needed lines or bitmap
 * exist.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using FieldForce.Core;
using FieldForce.Model;
using FieldForce.Model.Header;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    public class LabelRenderer : LayoutRenderer<HeaderLabel, HeaderLabelDefinition>
    {
        public LabelRenderer(LayoutCanvas layoutCanvas, SKColor foreground, HeaderLabel item) : base(layoutCanvas, foreground, item)
        {
            // Text size is 20 layout units times Density, so FontSpacing and line widths come out
            // in device pixels; Measure divides by Density to return layout units.
            Paint = new SKPaint
            {
                Color = Foreground,
                IsAntialias = true,
                TextSize = 20f * Density,
                Typeface = SKTypeface.FromFamilyName(null, new SKFontStyle(Item.Definition.IsBold ? SKFontStyleWeight.Bold : SKFontStyleWeight.Normal, SKFontStyleWidth.Normal, Item.Definition.IsItalic ? SKFontStyleSlant.Italic : SKFontStyleSlant.Upright)),
            };
        }
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to the label text triggers invalidation; other property changes are
            // ignored.
            if (e.PropertyName == nameof(HeaderLabel.Label))
            {
                LayoutCanvas.Invalidate();
            }
        }

        SKPaint Paint { get; set; }

        public override Size Measure(double widthConstraint, double heightConstraint) {
            // Wrapping uses the device-pixel width to match the scaled font. Example: width 100 at
            // density 2 wraps at 200; three lines with FontSpacing 48 give 144 pixels, returned as
            // height 72.
            var densityWidth = widthConstraint * Density;
            Lines = FetchTextLines(Paint, Item.Label, densityWidth);
            return new Size(widthConstraint, Paint.FontSpacing * Lines.Length / Density);
        }

        TextLine[] Lines { get; set; }

        public override void Render(SKCanvas canvas, double? fade = null, SKColor? fadeColor = null, double margin = 0, double yOffset = 0)
        {
            // The colour is reset on every draw; with no fade colour both ends of the blend are
            // Foreground.
            Paint.Color = Core.ColorParser.Blend(Foreground, fadeColor ?? Foreground, fade ?? 0);
            // Lines are filled only by Measure, so a label drawn before it is measured, or with no
            // lines, draws nothing.
            if (Lines == null || !Lines.Any())
            {
                return;
            }

            var region = Region.Offset(margin, margin + yOffset).Expand(Density);

            var totalHeight = Paint.FontSpacing * Lines.Length;
            // DrawText places text by its baseline, so adding TextSize moves the first line from
            // the top of the aligned block down to a baseline inside it.
            var y = CalculateY(Item.Definition.VerticalAlignment, region, totalHeight) + Paint.TextSize;
            foreach (var l in Lines) {
                var x = CalculateX(Item.Definition.HorizontalAlignment, region, l.Width);
                canvas.DrawText(l.Value, (float)x, (float)y, Paint);
                y += Paint.FontSpacing;
            }
        }
    }

    /// <summary>
    /// Draws a field value as wrapped text, optionally preceded by the field's label text in a
    /// separate paint.
    /// </summary>
    public class FieldRenderer : LayoutRenderer<HeaderField, HeaderFieldDefinition>
    {
        public FieldRenderer(LayoutCanvas layoutCanvas, SKColor foreground, HeaderField item, bool showLabels) : base(layoutCanvas, foreground, item)
        {
            ShowLabels = showLabels;
            // LabelPaint exists only when labels are shown, and every later use is guarded by
            // ShowLabels.
            if (ShowLabels)
            {
                LabelPaint = new SKPaint
                {
                    Color = Foreground,
                    TextSize = 20f * Density,
                };
        }
            Paint = new SKPaint
            {
                Color = Foreground,
                TextSize = 20f * Density,
                Typeface = SKTypeface.FromFamilyName(null, new SKFontStyle(Item.Definition.IsBold ? SKFontStyleWeight.Bold : SKFontStyleWeight.Normal, SKFontStyleWidth.Normal, Item.Definition.IsItalic ? SKFontStyleSlant.Italic : SKFontStyleSlant.Upright)),
            };
        }

        bool ShowLabels { get; }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e) {
            // A label change matters only when labels are drawn; a value change always needs a new
            // layout.
            switch (e.PropertyName) {
                case nameof(HeaderField.Label):
                    if (ShowLabels) {
                        LayoutCanvas.Invalidate();
                    }
                    break;
                case nameof(HeaderField.Value):
                    LayoutCanvas.Invalidate();
                    break;
            }
        }

        public override Size Measure(double widthConstraint, double heightConstraint) {
            var densityWidth = widthConstraint * Density;
            double height = 0;
            // Label lines stack above value lines, so the measured height is the sum of both
            // blocks. Example: at density 2, one label line and two value lines, each with
            // FontSpacing 48, give 144 pixels, or height 72.
            if (ShowLabels) {
                LabelLines = FetchTextLines(LabelPaint, Item.Label, densityWidth);
                height += LabelPaint.FontSpacing * LabelLines.Length;
            }
            Lines = FetchTextLines(Paint, Item.Value, densityWidth);
            height += Paint.FontSpacing * Lines.Length;

            return new Size(widthConstraint, height / Density);
        }

        TextLine[] LabelLines { get; set; }
        TextLine[] Lines { get; set; }

        SKPaint LabelPaint { get; set; }
        SKPaint Paint { get; set; }

        public override void Render(SKCanvas canvas, double? fade = null, SKColor? fadeColor = null, double margin = 0, double yOffset = 0)
        {
            Paint.Color = Core.ColorParser.Blend(Foreground, fadeColor ?? Foreground, fade ?? 0);
            if (ShowLabels) {
                LabelPaint.Color = Core.ColorParser.Blend(Foreground, fadeColor ?? Foreground, fade ?? 0);
            }
            // Lines are set only by Measure; with labels on, both arrays must exist before
            // anything is drawn.
            if ((ShowLabels && LabelLines == null) || (Lines == null)) {
                return;
            }

            var label = Region;
            var region = label.Offset(margin, margin + yOffset).Expand(Density);

            // Vertical alignment uses the combined height of the label and value blocks, so the
            // two stay together as one unit.
            double totalHeight = Paint.FontSpacing * Lines.Length;
            if (ShowLabels) {
                totalHeight += LabelPaint.FontSpacing * LabelLines.Length;
            }
            // The first baseline uses the value paint's TextSize even when label lines come first;
            // both paints are created with the same size.
            double y = CalculateY(Item.Definition.VerticalAlignment, region, totalHeight) + Paint.TextSize;
            if (ShowLabels && LabelLines != null) {
                foreach (var l in LabelLines) {
                    var x = CalculateX(Item.Definition.HorizontalAlignment, region, l.Width);
                    canvas.DrawText(l.Value, (float)x, (float)y, LabelPaint);
                    y += LabelPaint.FontSpacing;
                }
            }
            if (Lines != null) {
                foreach (var l in Lines) {
                    var x = CalculateX(Item.Definition.HorizontalAlignment, region, l.Width);
                    canvas.DrawText(l.Value, (float)x, (float)y, Paint);
                    y += Paint.FontSpacing;
                }
            }
        }
    }

    public class ShapeRenderer : LayoutRenderer<HeaderShape, HeaderShapeDefinition>
    {
        public ShapeRenderer(LayoutCanvas layoutCanvas, SKColor foreground, HeaderShape item) : base(layoutCanvas, foreground, item)
        {
            // The icon and colour are resolved here, and again only when Shape or Foreground
            // changes.
            Icon = Item.Shape.ToIcon();
            PathForeground = Item.Foreground?.ToSKColor();
        }

        public Icon Icon { get; set; }
        public SKPath Path { get; set; }
        public SKColor? PathForeground { get; set; }
        public SKPaint Paint { get; set; }


        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e) {
            switch (e.PropertyName) {
                // Measure depends only on the definition height, so shape and colour changes need
                // only a repaint.
                case nameof(HeaderShape.Shape):
                    Icon = Item.Shape.ToIcon();
                    LayoutCanvas.InvalidateSurface();
                    break;
                case nameof(HeaderShape.Foreground):
                    PathForeground = Item.Foreground?.ToSKColor();
                    LayoutCanvas.InvalidateSurface();
                    break;
            }
        }

        public override Size Measure(double widthConstraint, double heightConstraint) {
            // Height comes straight from the definition, and the available width is taken whole.
            return new Size(widthConstraint, Item.Definition.Height);
        }

        public override void Render(SKCanvas canvas, double? fade = null, SKColor? fadeColor = null, double margin = 0, double yOffset = 0)
        {
            if (Icon == null) {
                return;
            }
            // A per-item foreground replaces the renderer foreground as the starting colour, and
            // fading still blends towards fadeColor or Foreground.
            var paint = FetchPaint(Core.ColorParser.Blend(PathForeground ?? Foreground, fadeColor ?? Foreground, fade ?? 0));
            var region = Region.Offset(margin, margin + yOffset).Expand(Density);
            // The shape is drawn at its definition size in device pixels and aligned within the
            // region, not stretched to fill it.
            var width = Item.Definition.Width * Density;
            var height = Item.Definition.Height * Density;
            var x = CalculateX(Item.Definition.HorizontalAlignment, region, width);
            var y = CalculateY(Item.Definition.VerticalAlignment, region, height);
            var path = FetchPath(Icon, width, height, x, y);

            canvas.DrawPath(path, paint);
        }
    }

    /// <summary>
    /// Shows an image from the item's message as a thumbnail requested at the definition size,
    /// keeping its aspect ratio and aligning it within the region.
    /// </summary>
    public class ImageRenderer : LayoutRenderer<HeaderImage, HeaderImageDefinition>
    {
        public ImageRenderer(LayoutCanvas layoutCanvas, SKColor foreground, HeaderImage item) : base(layoutCanvas, foreground, item)
        {
            InitialiseBitmap();
        }

        SKBitmap Bitmap {
            get;
            set;
        }

        string LoadedFilename { get; set; }
        string ListenerValue { get; set; }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e) {
            switch (e.PropertyName) {
                case nameof(HeaderImage.Value):
                    // Reloads only when the value differs from the file last loaded, so the same
                    // value again causes no work.
                    if (LoadedFilename != Item.Value) {
                        InitialiseBitmap();
                        LayoutCanvas.Invalidate();
                    }
                    break;
                case nameof(HeaderImage.ListenerValue):
                    // A new listener value forces a reload even if the image value is unchanged;
                    // clearing LoadedFilename drops the record of the previous load.
                    if (ListenerValue != Item.ListenerValue) {
                        LoadedFilename = null;
                        ListenerValue = Item.ListenerValue;
                        InitialiseBitmap();
                        LayoutCanvas.Invalidate();
                    }
                    break;
            }
        }

        public override Size Measure(double widthConstraint, double heightConstraint) {
            if (Bitmap != null) {
                // Scales to fit both the given size and the definition size while keeping the
                // aspect ratio. Example: a 400x300 bitmap with width 200, definition 300x300 and
                // infinite height gives min(0.5, 1) = 0.5, so height 150.
                var scale = (float)Math.Min(Math.Min(widthConstraint, Item.Definition.Width) / Bitmap.Width, Math.Min(heightConstraint, Item.Definition.Height) / Bitmap.Height);
                var height = Bitmap.Height * scale;
                return new Size(widthConstraint, height);
            }
            else {
                return new Size(widthConstraint, 0);
            }
        }

        void InitialiseBitmap() {
            // The stream is tried decrypted first and plain second; if both attempts fail, the
            // previous bitmap stays in place.
            if (Item.Value.HasContent()) {
                var width = Item.Definition.Width;
                var height = Item.Definition.Height;
                try {
                    LoadBitmap(width, height, true);
                }
                catch {
                    try {
                        LoadBitmap(width, height, false);
                    }
                    catch {
                    }
                }

                if (Bitmap != null) {
                    LoadedFilename = Item.Value;
                }
            }
            else {
                // An empty value releases the bitmap: the property is cleared before disposing, so
                // Bitmap never refers to a disposed object.
                LoadedFilename = null;
                var bmp = Bitmap;
                Bitmap = null;
                bmp?.Dispose();
            }
        }

        void LoadBitmap(double width, double height, bool decrypt) {
            using (var str = Item.Manager.OpenMessageStream(Item.Message, Item.Value, decrypt)) {
                // The old bitmap is disposed only after the new thumbnail is assigned, so a failed
                // load leaves it untouched.
                var bmp = Bitmap;
                var info = str.GenerateThumbnail(width, height);
                Bitmap = info.Thumbnail;
                bmp?.Dispose();
            }
        }

        public override void Render(SKCanvas canvas, double? fade = null, SKColor? fadeColor = null, double margin = 0, double yOffset = 0)
        {
            if (Bitmap != null) {
                var region = Region.Offset(margin, margin + yOffset).Expand(Density);
                var width = Item.Definition.Width * Density;
                var height = Item.Definition.Height * Density;
                // This is the same fit as Measure but in device pixels, using the region and the
                // definition size scaled by Density; the whole bitmap is drawn into the aligned
                // rectangle.
                var scale = (float)Math.Min(Math.Min(region.Width, width) / Bitmap.Width, Math.Min(region.Height, height) / Bitmap.Height);
                var actualWidth = Bitmap.Width * scale;
                var actualHeight = Bitmap.Height * scale;
                var x = CalculateX(Item.Definition.HorizontalAlignment, region, actualWidth);
                var y = CalculateY(Item.Definition.VerticalAlignment, region, actualHeight);
                var srcRect = SKRect.Create(0, 0, Bitmap.Width, Bitmap.Height);
                var destRect = SKRect.Create((float)x, (float)y, actualWidth, actualHeight);
                canvas.DrawBitmap(Bitmap, srcRect, destRect);
            }
        }
    }

    /// <summary>
    /// Draws a damage-check thumbnail and overlays its strokes and numbered markers, mapped from
    /// source-image coordinates onto the drawn size.
    /// </summary>
    public class DamageCheckRenderer : LayoutRenderer<HeaderDamageCheck, HeaderDamageCheckDefinition>
    {
        public DamageCheckRenderer(LayoutCanvas layoutCanvas, SKColor foreground, HeaderDamageCheck item) : base(layoutCanvas, foreground, item) {
            InitialiseBitmap();
        }

        SKBitmap Bitmap {
            get;
            set;
        }

        int BitmapWidth { get; set; }
        int BitmapHeight { get; set; }
        string LoadedFilename { get; set; }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e) {
            switch (e.PropertyName) {
                case nameof(HeaderDamageCheck.DamageCheckData):
                    // A different file needs a new bitmap and a new layout, while the same file
                    // with changed strokes or markers needs only a repaint.
                    if (LoadedFilename != Item?.DamageCheckData?.Filename) {
                        InitialiseBitmap();
                        LayoutCanvas.Invalidate();
                    }
                    else {
                        LayoutCanvas.InvalidateSurface();
                    }
                    break;
            }
        }

        public override Size Measure(double widthConstraint, double heightConstraint) {
            if (Bitmap != null) {
                var scale = (float)Math.Min(Math.Min(widthConstraint, Item.Definition.Width) / Bitmap.Width, Math.Min(heightConstraint, Item.Definition.Height) / Bitmap.Height);
                var height = Bitmap.Height * scale;
                return new Size(widthConstraint, height);
            }
            else {
                return new Size(widthConstraint, 0);
            }
        }

        void InitialiseBitmap() {
            // Loading follows the same order as for images: decrypted first, then plain, keeping
            // the previous bitmap if both fail.
            if (Item.DamageCheckData != null) {
                var width = Item.Definition.Width;
                var height = Item.Definition.Height;
                try {
                    LoadBitmap(width, height, true);
                }
                catch {
                    try {
                        LoadBitmap(width, height, false);
                    }
                    catch {
                    }
                }

                if (Bitmap != null) {
                    LoadedFilename = Item.DamageCheckData.Filename;
                }
            }
            else {
                LoadedFilename = null;
                var bmp = Bitmap;
                Bitmap = null;
                bmp?.Dispose();
            }
        }

        void LoadBitmap(double width, double height, bool decrypt) {
            using (var str = Item.Manager.OpenMessageStream(Item.Message, Item.DamageCheckData.Filename, decrypt)) {
                var bmp = Bitmap;

                var info = str.GenerateThumbnail(width, height);
                Bitmap = info.Thumbnail;
                // Source dimensions are kept because stroke and marker coordinates are scaled from
                // the original image size, not the thumbnail size.
                BitmapWidth = info.SourceWidth;
                BitmapHeight = info.SourceHeight;

                bmp?.Dispose();
            }
        }

        public override void Render(SKCanvas canvas, double? fade = null, SKColor? fadeColor = null, double margin = 0, double yOffset = 0)
        {
            if (Bitmap != null) {
                var region = Region.Offset(margin, margin + yOffset).Expand(Density);
                var width = Item.Definition.Width * Density;
                var height = Item.Definition.Height * Density;
                var scale = (float)Math.Min(Math.Min(region.Width, width) / Bitmap.Width, Math.Min(region.Height, height) / Bitmap.Height);
                var actualWidth = Bitmap.Width * scale;
                var actualHeight = Bitmap.Height * scale;
                var x = CalculateX(Item.Definition.HorizontalAlignment, region, actualWidth);
                var y = CalculateY(Item.Definition.VerticalAlignment, region, actualHeight);
                var srcRect = SKRect.Create(0, 0, Bitmap.Width, Bitmap.Height);
                var destRect = SKRect.Create((float)x, (float)y, actualWidth, actualHeight);
                canvas.DrawBitmap(Bitmap, srcRect, destRect);

                // Saving and clipping keep strokes and markers inside the drawn image; Restore at
                // the end removes the clip.
                canvas.Save();
                canvas.ClipRect(destRect, SKClipOperation.Intersect);
                // Line weights and marker sizes are relative to an 800-unit reference. Example: an
                // 400x200 drawn image gives 0.5, so weight 4 draws 2 wide.
                var strokeScale = (float)Math.Max(actualWidth, actualHeight) / 800;
                // Maps source-image coordinates onto the drawn image size.
                var damageScale = (float)Math.Min(actualWidth / BitmapWidth, actualHeight / BitmapHeight);
                // Example: a 1600x1200 source drawn at 400x300 gives damageScale 0.25, so point
                // (800, 600) lands at (x + 200, y + 150).
                foreach (var s in Item.DamageCheckData.Strokes) {
                    using (var paint = new SKPaint { IsAntialias = true, StrokeWidth = (float)s.Weight * strokeScale, Style = SKPaintStyle.Stroke, Color = Core.ColorParser.ParseSkColor(s.Colour) }) {
                        using (var path = new SKPath()) {
                            // The first point starts the path and each later point joins to it; a
                            // stroke with no points draws an empty path.
                            bool first = true;
                            foreach (var p in s.Points) {
                                var px = (float)(p.X * damageScale + x);
                                var py = (float)(p.Y * damageScale + y);
                                if (first) {
                                    path.MoveTo(px, py);
                                    first = false;
                                }
                                else {
                                    path.LineTo(px, py);
                                }
                            }
                            canvas.DrawPath(path, paint);
                        }
                    }
                }
                foreach (var m in Item.DamageCheckData.Markers) {
                    // Markers are filled circles at alpha 204 of 255, with the marker code drawn
                    // centred on them.
                    using (var paint = new SKPaint {
                        IsAntialias = true,
                        Style = SKPaintStyle.Fill,
                        Color = Core.ColorParser.ParseSkColor(m.Color).WithAlpha(204)
                    }) {
                        using (var bgPaint = new SKPaint {
                            IsAntialias = true,
                            Color = Core.ColorParser.ParseSkColor(m.TextColor),
                            TextSize = 24f * strokeScale
                        }) {
                            var text = m.MarkerCode.ToString();
                            var textWidth = bgPaint.MeasureText(text);
                            var txtPath = bgPaint.GetTextPath(text, 0, 0);
                            var px = (float)(m.X * damageScale + x);
                            var py = (float)(m.Y * damageScale + y);
                            // Radius and text size follow strokeScale; at 0.5 a marker has radius
                            // 10 and text size 12.
                            canvas.DrawCircle((float)px, (float)py, 20 * strokeScale, paint);
                            // To centre the code, it is shifted left by half the text width and
                            // down by half the glyph path's tight height, so the glyphs sit midway
                            // about the marker point.
                            canvas.DrawText(text, px - textWidth / 2, py + txtPath.TightBounds.Height / 2, bgPaint);
                        }
                    }
                }
                canvas.Restore();
            }
        }
    }
}
