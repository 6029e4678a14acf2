using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using FieldForce.Model;
using Xamarin.Essentials;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Files

		/// <summary>
		/// The file the user picks, open for reading; null when nothing is picked. The filter is an
		/// extension with its dot, such as ".pdf".
		/// </summary>
		public Task<FileStreamInfo> PickFileAsync(string filter)
		{
			return PickFileAsync(new[] { filter });
		}

		/// <summary>
		/// The file the user picks, open for reading; null when nothing is picked. No filters offer
		/// every file.
		/// </summary>
		public async Task<FileStreamInfo> PickFileAsync(string[] filters)
		{
			var file = await FilePicker.PickAsync(FilePickOptions(filters));
			return file == null ? null : await OpenPickedAsync(file);
		}

		/// <summary>
		/// The files the user picks, open for reading; none when nothing is picked.
		/// </summary>
		public async Task<FileStreamInfo[]> PickFilesAsync(string[] filters)
		{
			return await OpenPickedAsync(await FilePicker.PickMultipleAsync(FilePickOptions(filters)));
		}

		/// <summary>
		/// The pictures the user picks, open for reading; none when nothing is picked.
		/// </summary>
		public async Task<FileStreamInfo[]> PickPhotosAsync()
		{
			return await OpenPickedAsync(await FilePicker.PickMultipleAsync(PickOptions.Images));
		}

		/// <summary>
		/// Whether the app may use the camera, asking the user when it has not been allowed yet.
		/// </summary>
		public async Task<bool> CheckCameraPermissionsAsync()
		{
			return await Permissions.RequestAsync<Permissions.Camera>() == PermissionStatus.Granted;
		}

		/// <summary>
		/// Opens data as a file called name (its last path part) from the cache folder; no data is a
		/// file that is not there.
		/// </summary>
		public Task LaunchTempDataAsync(string name, byte[] data)
		{
			return LaunchTempAsync(name, data ?? throw new FileNotFoundException($"There is no data to open as {name}"));
		}

		/// <summary>
		/// Android's picker filters by MIME type, which an extension does not give, so it offers every
		/// file there and the callers check the extension; UWP's picker takes the extensions.
		/// </summary>
		static PickOptions FilePickOptions(string[] filters)
		{
			filters = filters?.Where(f => !string.IsNullOrEmpty(f)).ToArray() ?? new string[0];
			return filters.Length == 0 ? null : new PickOptions
			{
				FileTypes = new FilePickerFileType(new Dictionary<DevicePlatform, IEnumerable<string>>
				{
					[DevicePlatform.Android] = new[] { "*/*" },
					[DevicePlatform.UWP] = filters
				})
			};
		}

		static async Task<FileStreamInfo[]> OpenPickedAsync(IEnumerable<FileResult> files)
		{
			var opened = new List<FileStreamInfo>();
			foreach (var file in files ?? Enumerable.Empty<FileResult>())
			{
				opened.Add(await OpenPickedAsync(file));
			}
			return opened.ToArray();
		}

		static async Task<FileStreamInfo> OpenPickedAsync(FileResult file)
		{
			var stream = await file.OpenReadAsync();
			return new FileStreamInfo { Name = file.FileName, Size = stream.CanSeek ? (int)stream.Length : 0, Stream = stream };
		}

		#endregion
	}
}
