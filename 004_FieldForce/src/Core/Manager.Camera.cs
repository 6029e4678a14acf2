using System.Threading.Tasks;
using FieldForce.Model;
using Xamarin.Essentials;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Camera

		/// <summary>
		/// The photo the user takes with the camera, open for reading; null when none is taken.
		/// </summary>
		public async Task<FileStreamInfo> TakePhotoAsync()
		{
			var file = await MediaPicker.CapturePhotoAsync();
			return file == null ? null : await OpenPickedAsync(file);
		}

		#endregion
	}
}
