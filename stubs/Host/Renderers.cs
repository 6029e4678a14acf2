// Stands in for the Android renderers of the app's camera views: Xamarin.Forms' Android platform
// makes a view's renderer when the view is first shown, and so does the host's screen here.
using System.Runtime.CompilerServices;
using FieldForce.XamlControls;
using Xamarin.Forms;

namespace FieldForce.Host
{
	static class Renderers
	{
		static readonly ConditionalWeakTable<VisualElement, object> made = new ConditionalWeakTable<VisualElement, object>();

		/// <summary>
		/// Makes the renderer of a view shown for the first time, when it has one.
		/// </summary>
		public static void Show(VisualElement view)
		{
			if (made.TryGetValue(view, out _))
				return;
			switch (view)
			{
				case ScanditBarcodeView scandit:
					made.Add(view, new ScanditBarcodeViewRenderer(scandit));
					break;
				case AnylineScanView anyline:
					made.Add(view, new AnylineScanViewRenderer(anyline));
					break;
			}
		}
	}
}
