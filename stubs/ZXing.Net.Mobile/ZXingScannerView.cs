// Stands in for ZXing.Net.Mobile.Forms.ZXingScannerView and its Android renderer: this machine
// has no camera, so while the view scans and is on the screen it asks at the app's prompt for the
// text of the code in front of it, and raises that text as a result.
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using ZXing.Mobile;

namespace ZXing.Net.Mobile.Forms
{
	public class ZXingScannerView : View
	{
		public static readonly BindableProperty OptionsProperty = BindableProperty.Create(nameof(Options), typeof(MobileBarcodeScanningOptions), typeof(ZXingScannerView), null);
		public static readonly BindableProperty IsScanningProperty = BindableProperty.Create(nameof(IsScanning), typeof(bool), typeof(ZXingScannerView), false, propertyChanged: (s, o, n) => ((ZXingScannerView)s).Start());
		public static readonly BindableProperty ScanResultCommandProperty = BindableProperty.Create(nameof(ScanResultCommand), typeof(ICommand), typeof(ZXingScannerView), null);

		bool asking;

		public MobileBarcodeScanningOptions Options { get => (MobileBarcodeScanningOptions)GetValue(OptionsProperty); set => SetValue(OptionsProperty, value); }

		public bool IsScanning { get => (bool)GetValue(IsScanningProperty); set => SetValue(IsScanningProperty, value); }

		public ICommand ScanResultCommand { get => (ICommand)GetValue(ScanResultCommandProperty); set => SetValue(ScanResultCommandProperty, value); }

		/// <summary>
		/// Hands a code read to ScanResultCommand.
		/// </summary>
		public void RaiseScanResult(Result result)
		{
			if (ScanResultCommand?.CanExecute(result) == true)
				ScanResultCommand.Execute(result);
		}

		/// <summary>
		/// The camera starts once the view is set up (after its bindings, as a renderer starts it
		/// when the view is shown) and asks until scanning stops, the view leaves the screen, or no
		/// code is given (an empty answer or back).
		/// </summary>
		void Start()
		{
			if (!IsScanning || asking)
				return;
			asking = true;
			Device.BeginInvokeOnMainThread(async () =>
			{
				try
				{
					string text;
					while (IsScanning && IsShown() && !string.IsNullOrEmpty(text = await Application.Current.MainPage.DisplayPromptAsync("Camera", "The text of the code in front of the camera (empty or back: none)")))
					{
						RaiseScanResult(new Result(text, null, null, BarcodeFormat.QR_CODE));
						await Task.Delay(Options?.DelayBetweenContinuousScans ?? 0);
					}
				}
				finally
				{
					asking = false;
				}
			});
		}

		bool IsShown()
		{
			Element element = this;
			while (element != null && !(element is Application))
				element = element.Parent;
			return element != null;
		}
	}
}
