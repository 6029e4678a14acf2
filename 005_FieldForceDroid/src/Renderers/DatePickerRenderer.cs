/*
 * Subclasses the stock Android date picker renderer without changing its behaviour; its Dispose
 * override only forwards to the base.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.FastRenderers;
using Xamarin.Forms.Internals;
using FieldForce.XamlControls;

namespace FieldForce.Droid.Renderers
{
    public class DatePickerRenderer : Xamarin.Forms.Platform.Android.DatePickerRenderer
    {
		public DatePickerRenderer(Android.Content.Context context) : base(context)
		{
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}
}
