// Stands in for Xamarin.Essentials.MediaPicker: this machine has no camera, so taking a photo or a
// video asks for the path of a file at the app's prompt, as the file picker does, and gives that
// file as the photo or video taken.
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
	public static class MediaPicker
	{
		/// <summary>
		/// The picture whose path is typed; null when the prompt is cancelled or left empty, as
		/// when the camera is closed without a photo.
		/// </summary>
		public static async Task<FileResult> CapturePhotoAsync()
			=> (await FilePicker.AskAsync(new PickOptions { PickerTitle = "Take a photo", FileTypes = FilePickerFileType.Images }, false))?.Single();

		/// <summary>
		/// The video file whose path is typed; null when the prompt is cancelled or left empty.
		/// </summary>
		public static Task<FileResult> CaptureVideoAsync()
			=> FilePicker.PickAsync(new PickOptions { PickerTitle = "Take a video" });
	}
}
