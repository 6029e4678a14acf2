// Stands in for Scandit.DataCapture.Core.Capture.Unified (DataCaptureContext, IDataCaptureMode):
// a context joins a frame source, the camera, to the capture modes made on it and the views that
// show it; each frame goes to the modes that are enabled. The licence key is taken as given: the
// SDK's own licence check can't be had here, and the stand-in makes none.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Scandit.DataCapture.Core.Data.Unified;
using Scandit.DataCapture.Core.Source.Unified;
using Scandit.DataCapture.Core.UI.Unified;

namespace Scandit.DataCapture.Core.Capture.Unified
{
	/// <summary>
	/// A way of capturing (barcode capture, barcode tracking) made on a context.
	/// </summary>
	public interface IDataCaptureMode
	{
		bool Enabled { get; set; }
	}

	/// <summary>
	/// What a capture mode does with a frame: it looks for codes in it.
	/// </summary>
	internal interface IFrameProcessor
	{
		void Process(Frame frame);
	}

	public sealed class DataCaptureContext
	{
		readonly List<IDataCaptureMode> modes = new List<IDataCaptureMode>();

		DataCaptureContext()
		{
		}

		public static DataCaptureContext ForLicenseKey(string licenseKey) => new DataCaptureContext();

		public IFrameSource FrameSource { get; private set; }

		internal List<DataCaptureView> Views { get; } = new List<DataCaptureView>();

		/// <summary>
		/// Whether a view of the context is on the screen, where the user sees what the camera does.
		/// </summary>
		internal bool IsShown => Views.Any(v => v.IsShown);

		public Task SetFrameSourceAsync(IFrameSource frameSource)
		{
			if (FrameSource is Camera old && old.Context == this)
				old.Context = null;
			FrameSource = frameSource;
			if (frameSource is Camera camera)
				camera.Context = this;
			return Task.CompletedTask;
		}

		internal void AddMode(IDataCaptureMode mode) => modes.Add(mode);

		internal void Process(Frame frame)
		{
			foreach (var mode in modes.Where(m => m.Enabled).ToArray())
				((IFrameProcessor)mode).Process(frame);
		}
	}
}
