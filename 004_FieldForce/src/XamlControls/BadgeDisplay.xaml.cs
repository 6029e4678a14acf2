/*
 * Draws a count as centred text on a rounded rectangle on a Skia canvas. It shrinks to zero size
 * when Number is null, or when Number is zero and HideOnZero is set. Changes to Number,
 * ScaleFactor, Padding or TextSize go through Invalidate, which measures the text to recompute
 * SurfaceWidth and SurfaceHeight and then requests a new layout and repaint. OnMeasure reports
 * that size divided by ScaleFactor. The two Source and two Target colors and FadeValue feed
 * OnUpdateFade, which blends them into BadgeBackground and BadgeForeground and so overwrites any
 * colors set on those directly.
 */
namespace FieldForce.XamlControls;

using FieldForce.Core;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using System;
using Xamarin.Forms;

public class BadgeDisplay : SKCanvasView
{
    public static readonly BindableProperty HideOnZeroProperty = BindableProperty.Create(nameof(HideOnZero), typeof(bool), typeof(BadgeDisplay), false, BindingMode.TwoWay, propertyChanged: (s, o, n) => s.Cast<BadgeDisplay>().InvalidateSurface());
    /// <summary>
    /// A null Number hides the badge; setting it resizes the surface through Invalidate.
    /// </summary>
    public static readonly BindableProperty NumberProperty = BindableProperty.Create(nameof(Number), typeof(int?), typeof(BadgeDisplay), null, BindingMode.TwoWay, propertyChanged: (s, o, n) => s.Cast<BadgeDisplay>().Invalidate());
    public static readonly BindableProperty ScaleFactorProperty = BindableProperty.Create(nameof(ScaleFactor), typeof(float), typeof(BadgeDisplay), 1.0f, BindingMode.TwoWay, propertyChanged: (s, o, n) => s.Cast<BadgeDisplay>().Invalidate());
    public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(float), typeof(BadgeDisplay), 6f, BindingMode.TwoWay, propertyChanged: (s, o, n) => s.Cast<BadgeDisplay>().Invalidate());
    public static readonly BindableProperty TextSizeProperty = BindableProperty.Create(nameof(TextSize), typeof(float), typeof(BadgeDisplay), 16f, BindingMode.TwoWay, propertyChanged: (s, o, n) => s.Cast<BadgeDisplay>().Invalidate());
    public static readonly BindableProperty BadgeBackgroundProperty = BindableProperty.Create(nameof(BadgeBackground), typeof(Color), typeof(BadgeDisplay), default(Color), BindingMode.TwoWay, propertyChanged: (s, o, n) => s.Cast<BadgeDisplay>().InvalidateSurface());
    public static readonly BindableProperty BadgeForegroundProperty = BindableProperty.Create(nameof(BadgeForeground), typeof(Color), typeof(BadgeDisplay), default(Color), BindingMode.TwoWay, propertyChanged: (s, o, n) => s.Cast<BadgeDisplay>().InvalidateSurface());

    /// <summary>
    /// Changing any of the four Source or Target colors or FadeValue recomputes both badge colors
    /// through OnUpdateFade.
    /// </summary>
    public static readonly BindableProperty TargetBackgroundProperty = BindableProperty.Create(nameof(TargetBackground), typeof(Color), typeof(BadgeDisplay), default(Color), BindingMode.TwoWay, propertyChanged: (bindable, value, newValue) => bindable.Cast<BadgeDisplay>().OnUpdateFade());
    public static readonly BindableProperty TargetForegroundProperty = BindableProperty.Create(nameof(TargetForeground), typeof(Color), typeof(BadgeDisplay), default(Color), BindingMode.TwoWay, propertyChanged: (bindable, value, newValue) => bindable.Cast<BadgeDisplay>().OnUpdateFade());

    public static readonly BindableProperty SourceBackgroundProperty = BindableProperty.Create(nameof(SourceBackground), typeof(Color), typeof(BadgeDisplay), default(Color), BindingMode.TwoWay, propertyChanged: (bindable, value, newValue) => bindable.Cast<BadgeDisplay>().OnUpdateFade());
    public static readonly BindableProperty SourceForegroundProperty = BindableProperty.Create(nameof(SourceForeground), typeof(Color), typeof(BadgeDisplay), default(Color), BindingMode.TwoWay, propertyChanged: (bindable, value, newValue) => bindable.Cast<BadgeDisplay>().OnUpdateFade());

    public static readonly BindableProperty FadeValueProperty = BindableProperty.Create(nameof(FadeValue), typeof(double), typeof(BadgeDisplay), 0D, BindingMode.TwoWay, propertyChanged: (bindable, value, newValue) => bindable.Cast<BadgeDisplay>().OnUpdateFade());
    /// <summary>
    /// These are the full surface size in scaled pixels, and only Invalidate sets them. They stay 0
    /// until Number, ScaleFactor, Padding or TextSize first changes.
    /// </summary>
    float SurfaceWidth { get; set; }
    float SurfaceHeight { get; set; }

    /// <summary>
    /// Dividing by ScaleFactor turns scaled pixels back into layout units. For example, a
    /// SurfaceWidth of 84 at ScaleFactor 2 requests a width of 42.
    /// </summary>
    protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
    {
        if (Number == null || (HideOnZero && Number == 0))
            return new SizeRequest(new Size());
        else
            return new SizeRequest(new Size(SurfaceWidth / ScaleFactor, SurfaceHeight / ScaleFactor));
    }

    protected override void OnPaintSurface(SKPaintSurfaceEventArgs e)
    {
        // Clearing first means a hidden badge shows as a transparent surface instead of keeping
        // the previous frame.
        e.Surface.Canvas.Clear();

        if (Number == null || (HideOnZero && Number == 0))
            return;

        using (var backgroundPaint = new SKPaint() { Color = BadgeBackground.ToSKColor(), IsAntialias = true })
        using (var textPaint = new SKPaint() { Color = BadgeForeground.ToSKColor(), IsAntialias = true, TextSize = TextSize * ScaleFactor, TextAlign = SKTextAlign.Center })
        {
            var countAsText = Number.ToString();
            var padding = Padding * ScaleFactor;
            var cornerRadius = 10 * ScaleFactor;

            var path = textPaint.GetTextPath(countAsText, 0, 0);
            // The 11-pixel floor, which is not multiplied by ScaleFactor, keeps narrow text such
            // as "1" from producing a thin pill.
            var textWidth = Math.Max(path.TightBounds.Width, 11);
            var textHeight = path.TightBounds.Height;
            // These centre the text box in the surface, and the rectangle then grows by padding on
            // every side. For text 20×12 on a 50×40 surface with padding 6, left is 15 and top is
            // 14, giving a rectangle at (9,8) of size 32×24.
            var left = e.Info.Width / 2f - textWidth / 2;
            var top = e.Info.Height / 2f - textHeight / 2;

            var rect = new SKRect
            {
                Left = left - padding,
                Top = top - padding,
                Size = new SKSize(textWidth + padding + padding, textHeight + padding + padding)
            };

            // With TextAlign set to Center, X is the middle of the glyphs. Y places the baseline
            // at the bottom of the text box, which is 26 in the example above.
            var textPoint = new SKPoint()
            {
                X = e.Info.Width / 2f,
                Y = top + textHeight
            };

            e.Surface.Canvas.DrawRoundRect(rect, cornerRadius, cornerRadius, backgroundPaint);
            e.Surface.Canvas.DrawText(countAsText, textPoint, textPaint);
        }
    }

    /// <summary>
    /// Recomputes the surface size from the same text measurement that OnPaintSurface uses. It then
    /// requests a new measure and a repaint, in that order.
    /// </summary>
    private void Invalidate()
    {
        // With no number, OnMeasure returns an empty size anyway, so the stored size is left
        // unchanged.
        if (Number == null)
        {
            InvalidateMeasure();
            InvalidateSurface();
            return;
        }

        using (var textPaint = new SKPaint() { TextSize = TextSize * ScaleFactor })
        {
            var countAsText = Number.ToString();
            // The 5-unit margin adds room outside the padded rectangle. For text 20×12, padding 6
            // and scale 1, the surface is 20+10+12 = 42 wide and 12+10+12 = 34 tall.
            var margin = 5 * ScaleFactor;
            var padding = Padding * ScaleFactor;

            var path = textPaint.GetTextPath(countAsText, 0, 0);
            var textWidth = Math.Max(path.TightBounds.Width, 11);
            var textHeight = path.TightBounds.Height;

            SurfaceWidth = textWidth + margin + margin + padding + padding;
            SurfaceHeight = textHeight + margin + margin + padding + padding;
        }

        InvalidateMeasure();
        InvalidateSurface();
    }

    public bool HideOnZero
    {
        get { return (bool)GetValue(HideOnZeroProperty); }
        set { SetValue(HideOnZeroProperty, value); }
    }

    public int? Number
    {
        get { return (int?)GetValue(NumberProperty); }
        set { SetValue(NumberProperty, value); }
    }

    public float ScaleFactor
    {
        get { return (float)GetValue(ScaleFactorProperty); }
        set { SetValue(ScaleFactorProperty, value); }
    }

    public float Padding
    {
        get { return (float)GetValue(PaddingProperty); }
        set { SetValue(PaddingProperty, value); }
    }

    public float TextSize
    {
        get { return (float)GetValue(TextSizeProperty); }
        set { SetValue(TextSizeProperty, value); }
    }

    public Color BadgeBackground
    {
        get { return (Color)GetValue(BadgeBackgroundProperty); }
        set { SetValue(BadgeBackgroundProperty, value); }
    }

    public Color BadgeForeground
    {
        get { return (Color)GetValue(BadgeForegroundProperty); }
        set { SetValue(BadgeForegroundProperty, value); }
    }

    /// <summary>
    /// FadeValue is passed to ColorParser.Blend as the weight between each Target and Source color.
    /// Assigning the result to BadgeBackground and BadgeForeground fires their repaint callbacks.
    /// </summary>
    void OnUpdateFade()
    {
        BadgeBackground = ColorParser.Blend(TargetBackground, SourceBackground, FadeValue);
        BadgeForeground = ColorParser.Blend(TargetForeground, SourceForeground, FadeValue);
    }

    public Color TargetBackground
    {
        get { return (Color)GetValue(TargetBackgroundProperty); }
        set { SetValue(TargetBackgroundProperty, value); }
    }

    public Color TargetForeground
    {
        get { return (Color)GetValue(TargetForegroundProperty); }
        set { SetValue(TargetForegroundProperty, value); }
    }

    public Color SourceBackground
    {
        get { return (Color)GetValue(SourceBackgroundProperty); }
        set { SetValue(SourceBackgroundProperty, value); }
    }

    public Color SourceForeground
    {
        get { return (Color)GetValue(SourceForegroundProperty); }
        set { SetValue(SourceForegroundProperty, value); }
    }

    public double FadeValue
    {
        get { return (double)GetValue(FadeValueProperty); }
        set { SetValue(FadeValueProperty, value); }
    }
}
