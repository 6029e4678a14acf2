/*
 * Wraps the fast Label renderer so that exceptions thrown during element setup are swallowed.
 * Detaching from the window skips the base handling once the renderer has no element.
 */
using System;
using Android.Animation;
using Android.Content;
using Android.Views;
using FieldForce.XamlControls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Orientation = Android.Widget.Orientation;


namespace FieldForce.Droid.Renderers
{
    public class LabelRenderer : Xamarin.Forms.Platform.Android.FastRenderers.LabelRenderer
    {
        public LabelRenderer(Context context) : base(context)
        {
        }

        [Obsolete]
        public LabelRenderer(IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            // Any exception from the base setup is caught and discarded, with nothing logged or
            // rethrown.
            try
            {
                base.OnElementChanged(e);
            }
            catch (Exception ex)
            {

            }
        }

        protected override void OnDetachedFromWindow()
        {
            // With no element, the base detach handling is not run at all.
            if (Element == null)
                return;

            base.OnDetachedFromWindow();
        }
    }
}
