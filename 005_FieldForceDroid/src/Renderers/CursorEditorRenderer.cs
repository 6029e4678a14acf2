/*
 * Extends the Android Editor renderer in two ways. It greys the background of a disabled editor
 * and restores the branding item background once the editor is enabled again. It also swaps in
 * CursorEditText, which raises a managed SelectionChanged event whenever the native cursor or
 * selection moves. UpdateIsEnabled runs when an element is attached and on every IsEnabled change.
 * SetAsDisabled records that this renderer applied the grey, so an enabled editor's background is
 * only replaced after the renderer greyed it itself.
 */
using System;
using Android.Content;
using Android.Views;
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace FieldForce.Droid.Renderers
{
    public class CursorEditorRenderer : EditorRenderer
    {
        public CursorEditorRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);
            UpdateIsEnabled();
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(VisualElement.IsEnabled)) UpdateIsEnabled();
            base.OnElementPropertyChanged(sender, e);
        }

        private void UpdateIsEnabled()
        {
            if (Element != null)
            {
                if (!Element.IsEnabled)
                {
                    Element.BackgroundColor = Color.FromHex("#E0E0E0");
                    SetAsDisabled = true;
                }
                else
                {
                    // If Manager or its branding item background cannot be resolved, the grey
                    // stays and SetAsDisabled stays true, so the next enable tries again.
                    if (SetAsDisabled)
                    {
                        var _itemBackground = Container.Resolve<Manager>()?.Branding?.ItemBackground;

                        if (_itemBackground != null)
                        {
                            Element.BackgroundColor = (Color)_itemBackground;
                            SetAsDisabled = false;
                        }
                    }
                }
            }
        }

        private bool SetAsDisabled { get; set; }

		/// <summary>
		/// Makes the base EditorRenderer build a CursorEditText in place of a plain FormsEditText.
		/// </summary>
		protected override FormsEditText CreateNativeControl()
		{
            return new CursorEditText(Context);
		}
	}

    public class CursorEditText : Xamarin.Forms.Platform.Android.FormsEditText
    {
        public CursorEditText(Context context) : base(context)
        {

        }

        public event EventHandler<EventArgs> SelectionChanged;

        /// <summary>
        /// Subscribers are notified before the base handling and receive plain EventArgs. They must
        /// read selStart and selEnd from the control itself.
        /// </summary>
        protected override void OnSelectionChanged(int selStart, int selEnd)
        {
            SelectionChanged?.Invoke(this, new EventArgs());
            base.OnSelectionChanged(selStart, selEnd);
        }
    }
}
