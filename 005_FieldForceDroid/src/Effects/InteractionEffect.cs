/*
 * Forwards touch input on the container to the IInteractionHub taken from the element when the
 * effect attaches. Each event is turned into a list of points, historical samples first and the
 * current position last, then Down, Move, Up or Tapped is called on the hub according to the
 * action, with StartPoint and IsPressed carried between events to decide taps.
 */
using EffClasses = FieldForce.Effects.InteractionEffect;
using Xamarin.Forms.Platform.Android;
using FieldForce.Core;
using Xamarin.Forms;
using System;
using Android.Content;
using Android.Views;
using FActivity = Android.App.Activity;
using System.Collections.Generic;
using FieldForce.Model;
using System.Linq;

namespace FieldForce.Droid.Effects;

public class InteractionEffect : PlatformEffect
{
    protected override void OnAttached()
    {
        try {
            if (this.Control != null) {
                this.InteractionHub = EffClasses.GetInteractionHub(this.Element);
                this.Container.Touch += this.OnTouch;
            }
        } catch {
        }
    }

    private void OnTouch(Object sender, Android.Views.View.TouchEventArgs e)
    {
        var points = new List<Model.Point>();
        for (var i = 0; i < e.Event.HistorySize; i++) {
            points.Add(new Model.Point(e.Event.GetHistoricalX(i), e.Event.GetHistoricalY(i)));
        }
        var point = new Model.Point(e.Event.GetX(), e.Event.GetY());
        points.Add(point);
        switch (e.Event.Action) {
            case MotionEventActions.Down: {
                this.IsPressed = true;
                this.InteractionHub.Down(points.ToArray());
                // The first point in the list, which is the current point when the event carries
                // no history, becomes the reference for the tap test on release.
                this.StartPoint = points.First();
                break;
            }
            // Move is forwarded whether or not IsPressed is set.
            case MotionEventActions.Move: {
                this.InteractionHub.Move(points.ToArray());
                break;
            }
            case MotionEventActions.Up: {
                if (this.IsPressed) {
                    this.IsPressed = false;
                    // A tap means the release lies under 20 pixels from StartPoint on both axes:
                    // start (100, 100) and release (115, 90) taps, release (125, 100) does not,
                    // though Up is still sent.
                    if (Math.Abs(this.StartPoint.X - point.X) < 20 && Math.Abs(this.StartPoint.Y - point.Y) < 20) {
                        this.InteractionHub.Tapped(point);
                    }
                    this.InteractionHub.Up(points.ToArray());
                }
                break;
            }
            case MotionEventActions.Cancel: {
                this.IsPressed = false;
                this.InteractionHub.Up(points.ToArray());
                break;
            }
        }
    }

    private Model.Point StartPoint { get; set; }

    private Boolean IsPressed { get; set; }

    protected override void OnDetached()
    {
        try {
            this.Container.Touch -= this.OnTouch;
        } catch {
        }
    }

    private IInteractionHub InteractionHub { get; set; }
}
