// Stands in for Xamarin.Essentials.MediaPicker's video capture: this machine has no camera, so
// recording a video asks for the path of a video file at the app's prompt, as the FilePicker
// stand-in does.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
	public static class MediaPicker
	{
		/// <summary>
		/// The video file whose path is typed; null when the prompt is cancelled or left empty.
		/// </summary>
		public static Task<FileResult> CaptureVideoAsync(MediaPickerOptions options = null)
			=> FilePicker.PickAsync(new PickOptions { PickerTitle = options?.Title ?? "Take a video" });
	}

	public class MediaPickerOptions
	{
		public string Title { get; set; }
	}
}
