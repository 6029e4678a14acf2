/*
 * Turns raw touches on the container into press, release and tap calls on an element that
 * implements IButton, tracking in IsPressed whether the finger is currently counted as pressing.
 * Down presses, moving out or back in toggles the press, and Up taps only while still pressed.
 */
using System;
using Xamarin.Forms.Platform.Android;
using FieldForce.Core;
using EffClasses = FieldForce.Effects;
using FFEffClasses = FieldForce.Effects;
using FFControl = FieldForce.Droid.Renderers;
using FFControls = FieldForce.XamlControls;
using Xamarin.Forms;

namespace FieldForce.Droid.Effects;

public class ContentButtonEffect : PlatformEffect
{
    private Boolean IsPressed { get; set; }

    protected override void OnAttached()
    {
        try {
            this.Container.Touch += this.OnTouch;
        } catch {
        }
    }

    private void OnTouch(Object sender, Android.Views.View.TouchEventArgs e)
    {
        if (e.Event.Action == Android.Views.MotionEventActions.Down) {
            this.IsPressed = true;
            this.Element.As<FFControls.IButton>()?.Down();
        } else if (e.Event.Action == Android.Views.MotionEventActions.Move) {
            var locationOnScreen = new int[2];
            this.Container.GetLocationOnScreen(locationOnScreen);
            // Hit test in screen coordinates with inclusive edges: a container at (100, 200) sized
            // 50 by 40 counts RawX 150 as inside and 151 as outside.
            var contains = e.Event.RawX >= locationOnScreen[0] && e.Event.RawX <= locationOnScreen[0] + this.Container.Width && e.Event.RawY >= locationOnScreen[1] && e.Event.RawY <= locationOnScreen[1] + this.Container.Height;
            if (this.IsPressed) {
                if (!contains) {
                    this.IsPressed = false;
                    this.Element.As<FFControls.IButton>()?.Up();
                }
            } else if (contains) {
                this.IsPressed = true;
                this.Element.As<FFControls.IButton>()?.Down();
            }
        } else if (e.Event.Action == Android.Views.MotionEventActions.Up) {
            if (this.IsPressed) {
                this.IsPressed = false;
                // Tapped comes before Up, and a release after sliding out sends neither, since
                // IsPressed is already false by then.
                this.Element.As<FFControls.IButton>()?.Tapped();
                this.Element.As<FFControls.IButton>()?.Up();
            }
        } else if (e.Event.Action == Android.Views.MotionEventActions.Cancel) {
            this.IsPressed = false;
            this.Element.As<FFControls.IButton>()?.Up();
        }
        // Every touch event is marked handled, including actions the branches above ignore.
        e.Handled = true;
    }

    protected override void OnDetached()
    {
        try {
            this.Container.Touch -= this.OnTouch;
        } catch {
        }
    }
}
