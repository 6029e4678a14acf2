/*
 * Renders the Border element as a native LinearLayout. The layout is created the first time a
 * non-null element arrives and is handed to the base renderer as the native control; no other
 * styling is applied here.
 */
using System.Net.Http.Headers;
using FieldForce.XamlControls;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Application = Android.App.Application;
using Color = Android.Graphics.Color;
using Orientation = Android.Widget.Orientation;

namespace FieldForce.Droid.Renderers
{
    public class BorderRenderer : ViewRenderer<Border, LinearLayout>
    {
        public BorderRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Border> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement == null)
            {
                // Observable disappearance - Renderer is ceasing to be rendered
                return;
            }

            // Only the first element creates the layout, and later elements reuse the same
            // LinearLayout.
            if (Control == null)
            {
                var stackLayout = new LinearLayout(Context);
                SetNativeControl(stackLayout);
            }
        }
    }
}
