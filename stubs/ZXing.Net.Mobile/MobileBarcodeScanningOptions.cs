// Stands in for ZXing.Mobile.MobileBarcodeScanningOptions (ZXing.Net.Mobile): how often the camera
// scanner looks at a frame and how long it waits after a result before it takes the next.
namespace ZXing.Mobile
{
	public class MobileBarcodeScanningOptions
	{
		/// <summary>
		/// Milliseconds between two frames looked at.
		/// </summary>
		public int DelayBetweenAnalyzingFrames { get; set; } = 150;

		/// <summary>
		/// Milliseconds after a result before scanning goes on.
		/// </summary>
		public int DelayBetweenContinuousScans { get; set; } = 1000;
	}
}
