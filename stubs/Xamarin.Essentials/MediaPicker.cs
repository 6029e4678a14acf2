// Stands in for Xamarin.Essentials.MediaPicker with its MediaPickerOptions: this machine has no
// camera, so taking a photo asks for the path of a picture at the app's prompt, as the file
// picker does, and gives that file as the photo taken.
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
	public static class MediaPicker
	{
		public static bool IsCaptureSupported => true;

		/// <summary>
		/// The picture whose path is typed; null when the prompt is cancelled or left empty, as
		/// when the camera is closed without a photo.
		/// </summary>
		public static async Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null)
			=> (await FilePicker.AskAsync(new PickOptions { PickerTitle = options?.Title ?? "Take a photo", FileTypes = FilePickerFileType.Images }, false))?.Single();
	}

	public class MediaPickerOptions
	{
		public string Title { get; set; }
	}
}
