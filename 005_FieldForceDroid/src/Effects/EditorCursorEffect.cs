/*
 * Keeps a CursorEditText's selection start and the element's CursorPosition attached value in step
 * in both directions: native selection changes are written to the element, and CursorPosition
 * changes move the native selection. Controls of any other type are left alone.
 */
using FFXamlControls = FieldForce.XamlControls;
using FFControls = FieldForce.Droid.Renderers;
using EffClasses = FieldForce.Effects.EditorCursorEffect;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using AndroidX.RecyclerView.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using Xamarin.Essentials;
using Android.Widget;
using FieldForce.Core;

namespace FieldForce.Droid.Effects;

public class EditorCursorEffect : PlatformEffect
{
    /// <summary>
    /// Re-entry guard for the two-way sync: while one direction is writing, the handler for the
    /// other direction returns at once, so a write that raises the opposite event cannot loop back.
    /// </summary>
    private Boolean _isUpdating = false;

    protected override void OnAttached()
    {
        try {
            if (this.Control is FFControls.CursorEditText editText) {
                editText.SelectionChanged += this.OnSelectionChanged;
            }
        } catch {
        }
    }

    private void OnSelectionChanged(Object sender, EventArgs e)
    {
        if (this._isUpdating) return;
        if (this.Control is FFControls.CursorEditText editText) {
            this._isUpdating = true;
            EffClasses.SetCursorPosition(this.Element, editText.SelectionStart);
            this._isUpdating = false;
        }
    }

    protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
    {
        if (this._isUpdating) return;
        if (args.PropertyName == "CursorPosition") {
            if (this.Control is FFControls.CursorEditText editText) {
                this._isUpdating = true;
                var position = EffClasses.GetCursorPosition(this.Element);
                // Only the selection start is synced; SetSelection with one argument collapses any
                // selected range to a caret at that position.
                editText.SetSelection(position);
                this._isUpdating = false;
            }
        }
    }

    protected override void OnDetached()
    {
        try {
            if (this.Control is FFControls.CursorEditText editText) {
                editText.SelectionChanged -= this.OnSelectionChanged;
            }
        } catch {
        }
    }
}
