// Stands in for Scandit.DataCapture.Core.UI.Unified (DataCaptureView, IDataCaptureOverlay): the
// view that shows a context's camera picture with the overlays of its capture modes, which take
// the view's binding context.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Scandit.DataCapture.Core.Capture.Unified;
using Xamarin.Forms;

namespace Scandit.DataCapture.Core.UI.Unified
{
	public interface IDataCaptureOverlay
	{
	}

	[ContentProperty(nameof(Overlays))]
	public class DataCaptureView : View
	{
		public static readonly BindableProperty DataCaptureContextProperty = BindableProperty.Create(nameof(DataCaptureContext), typeof(DataCaptureContext), typeof(DataCaptureView), null,
			propertyChanged: (s, o, n) =>
			{
				((DataCaptureContext)o)?.Views.Remove((DataCaptureView)s);
				((DataCaptureContext)n)?.Views.Add((DataCaptureView)s);
			});

		public DataCaptureView()
		{
			Overlays.CollectionChanged += (s, e) => Inherit();
		}

		public DataCaptureContext DataCaptureContext { get => (DataCaptureContext)GetValue(DataCaptureContextProperty); set => SetValue(DataCaptureContextProperty, value); }

		public ObservableCollection<IDataCaptureOverlay> Overlays { get; } = new ObservableCollection<IDataCaptureOverlay>();

		/// <summary>
		/// Whether the view is on the application's screen.
		/// </summary>
		internal bool IsShown
		{
			get
			{
				Element element = this;
				while (element != null && !(element is Application))
					element = element.Parent;
				return element != null;
			}
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			Inherit();
		}

		void Inherit()
		{
			foreach (var overlay in Overlays)
				if (overlay is BindableObject bindable)
					SetInheritedBindingContext(bindable, BindingContext);
		}
	}
}
