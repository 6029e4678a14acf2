/*
 * Dims a touched element and restores it afterwards, configured per element through attached
 * properties that default to 1.0 high, 0.75 low and not a button. A platform touch handler is
 * expected to call OnTouchStart then OnTouchEnd, and both methods ignore anything that is not a
 * VisualElement.
 */
using System;
using Xamarin.Forms;

namespace ObvaTor.Effects;

public class OpacityTouchEffect : RoutingEffect
{
	public static BindableProperty HighOpacityProperty =
		BindableProperty.CreateAttached ("HighOpacity", typeof (float), typeof (OpacityTouchEffect), 1.0f);

	public static float GetHighOpacity (BindableObject bindable) => (float)bindable.GetValue (HighOpacityProperty);

	public static void SetHighOpacity (BindableObject bindable, float value) => bindable.SetValue (HighOpacityProperty, value);

	public static BindableProperty LowOpacityProperty =
		BindableProperty.CreateAttached ("LowOpacity", typeof (float), typeof (OpacityTouchEffect), 0.75f);

	public static float GetLowOpacity (BindableObject bindable) => (float)bindable.GetValue (LowOpacityProperty);

	public static void SetLowOpacity (BindableObject bindable, float value) => bindable.SetValue (LowOpacityProperty, value);

	public static readonly BindableProperty IsButtonProperty =
		BindableProperty.CreateAttached ("IsButton", typeof (bool), typeof (OpacityTouchEffect), false);

	public static bool GetIsButton (BindableObject bindable) => (bool)bindable.GetValue (IsButtonProperty);

	public static void SetIsButton (BindableObject bindable, bool value) => bindable.SetValue (IsButtonProperty, value);

	/// <summary>
	/// RoutingEffect resolves the platform implementation from this string, so it must match the
	/// platform-side registration.
	/// </summary>
	public OpacityTouchEffect () : base ("ObvaTor.Effects.OpacityTouchEffect")
	{ }

	public static void OnTouchStart (BindableObject bindable)
	{
		if (bindable is not VisualElement ele) return;
		ele.Opacity = GetLowOpacity (ele);
	}

	public static void OnTouchEnd (BindableObject bindable)
	{
		// this check allows us to use Opacity to trigger UI
		// changes when the value is not the desired value
		if (bindable is not VisualElement ele) return;
		// A button is compared against full opacity whatever its HighOpacity, so a button resting
		// at 1.0 takes the reset path below.
		var original = GetIsButton (ele) ? 1.0f : GetHighOpacity (ele);
		// Setting Opacity to the value it already holds raises no property change, so dropping to
		// 0 first forces one; at 1.0 with HighOpacity 1.0 the values go 1.0, 0, 1.0.
		if (Math.Abs (ele.Opacity - original) < double.Epsilon)
			ele.Opacity = 0f;
		ele.Opacity = GetHighOpacity (ele);
	}
}
