// Stands in for Scandit.DataCapture.Core.Source.Unified (Camera, IFrameSource, FrameSourceState):
// this machine has no camera, so the camera, once switched on, asks at the app's prompt for the
// text of the codes in front of it; each answer is one frame for its context. It asks again while
// it stays on and a view of its context is on the screen; an empty answer or back ends the asking
// until it is switched on again.
using System;
using System.Threading.Tasks;
using Scandit.DataCapture.Core.Capture.Unified;
using Scandit.DataCapture.Core.Data.Unified;
using Xamarin.Forms;

namespace Scandit.DataCapture.Core.Source.Unified
{
	public interface IFrameSource
	{
	}

	public enum FrameSourceState
	{
		Off,
		On
	}

	public sealed class Camera : IFrameSource
	{
		static readonly Camera device = new Camera();
		bool asking;

		Camera()
		{
		}

		/// <summary>
		/// The device's one camera.
		/// </summary>
		public static Camera GetDefaultCamera() => device;

		public FrameSourceState CurrentState { get; private set; }

		internal DataCaptureContext Context { get; set; }

		public Task<bool> SwitchToDesiredStateAsync(FrameSourceState state)
		{
			CurrentState = state;
			if (state == FrameSourceState.On && !asking)
				Ask();
			return Task.FromResult(true);
		}

		async void Ask()
		{
			asking = true;
			try
			{
				do
				{
					var answer = await Application.Current.MainPage.DisplayPromptAsync("Camera", "The text of the code in front of the camera; codes seen together separated by spaces (empty or back: none)");
					var codes = answer?.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries) ?? new string[0];
					if (codes.Length == 0 || CurrentState != FrameSourceState.On)
						break;
					Context?.Process(new Data.Unified.Frame(codes));
					// The app acts on the frame (and may leave the page) before the camera looks again.
					await Task.Yield();
				}
				while (CurrentState == FrameSourceState.On && Context?.IsShown == true);
			}
			finally
			{
				asking = false;
			}
		}
	}
}
