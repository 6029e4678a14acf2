using System.Threading.Tasks;
using FieldForce.Model;
using Xamarin.Essentials;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Video

		/// <summary>
		/// The video the user records with the camera, open for reading; null when none is
		/// recorded or the camera may not be used.
		/// </summary>
		public async Task<FileStreamInfo> CaptureVideoAsync()
		{
			if (!await CheckCameraPermissionsAsync())
			{
				return null;
			}
			var file = await MediaPicker.CaptureVideoAsync();
			return file == null ? null : await OpenPickedAsync(file);
		}

		#endregion
	}
}
