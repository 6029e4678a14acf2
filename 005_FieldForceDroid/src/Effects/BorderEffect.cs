/*
 * Draws a border on a native control from the shared BorderEffect attached values: color and
 * thickness are read from the element and applied as the stroke of a GradientDrawable set as the
 * background.
 */
using System.Drawing;
using Android.Graphics.Drawables;
using Android.Graphics;
using Xamarin.Forms.Platform.Android;
using EffClasses = FieldForce.Effects.BorderEffect;
using FFControl = FieldForce.Droid.Renderers;
using Xamarin.Forms;
using AView = Android.Views.View;

namespace FieldForce.Droid.Effects;

public class BorderEffect : PlatformEffect
{
    protected override void OnAttached()
    {
        try {
            if (Control != null) {
                Control.SetBackgroundColor(Android.Graphics.Color.Transparent);
                var borderColor = EffClasses.GetBorderColor(Element);
                // Thickness is scaled by screen density and truncated by the int cast, so 2 at
                // density 2.625 gives a 5-pixel stroke.
                var borderThickness = EffClasses.GetBorderThickness(Element) * Control.Resources.DisplayMetrics.Density;
                var androidBorderColor = borderColor.ToAndroid();
                var gradientDrawable = new GradientDrawable();
                gradientDrawable.SetStroke((int) borderThickness, androidBorderColor);
                Control.SetBackground(gradientDrawable);
            }
        } catch {
        }
    }

    protected override void OnDetached()
    {
    }
}
