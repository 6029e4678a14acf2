// Stands in for Xamarin.Essentials.FilePicker with its PickOptions, FilePickerFileType,
// DevicePlatform and FileResult: this machine has no file chooser, so the picker asks for the
// file's path at the app's prompt, which the host's console answers, and opens the file there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
	public static class FilePicker
	{
		/// <summary>
		/// The file whose path is typed; null when the prompt is cancelled or left empty.
		/// </summary>
		public static async Task<FileResult> PickAsync(PickOptions options = null)
			=> (await AskAsync(options, false))?.Single();

		/// <summary>
		/// The files whose paths are typed on one line, separated by the path separator (':' here);
		/// null when the prompt is cancelled or left empty.
		/// </summary>
		public static async Task<IEnumerable<FileResult>> PickMultipleAsync(PickOptions options = null)
			=> await AskAsync(options, true);

		/// <summary>
		/// Asks until every typed path names a file, as a chooser offers only files that are there.
		/// The file types are shown, not enforced: the app checks what it is given.
		/// </summary>
		internal static async Task<FileResult[]> AskAsync(PickOptions options, bool multiple)
		{
			var types = options?.FileTypes?.Value?.ToArray() ?? new string[0];
			var ask = (multiple ? $"The paths of the files, separated by '{Path.PathSeparator}'" : "The path of the file")
				+ (types.Length > 0 ? $" ({string.Join(", ", types)})" : "");
			var message = ask;
			while (true)
			{
				var answer = await Device.InvokeOnMainThreadAsync(() => Application.Current.MainPage.DisplayPromptAsync(options?.PickerTitle ?? (multiple ? "Pick files" : "Pick a file"), message));
				var paths = (multiple ? (answer ?? "").Split(Path.PathSeparator) : new[] { answer ?? "" }).Select(p => p.Trim()).Where(p => p.Length > 0).ToArray();
				if (paths.Length == 0)
					return null;
				var missing = paths.FirstOrDefault(p => !File.Exists(p));
				if (missing == null)
					return paths.Select(p => new FileResult(Path.GetFullPath(p))).ToArray();
				message = $"There is no file {missing}.\n{ask}";
			}
		}
	}

	public class PickOptions
	{
		public static PickOptions Images => new PickOptions { FileTypes = FilePickerFileType.Images };

		public string PickerTitle { get; set; }

		public FilePickerFileType FileTypes { get; set; }
	}

	/// <summary>
	/// The types a picker offers, per platform: MIME types on Android, extensions on UWP. This
	/// machine takes extensions, as UWP's picker does.
	/// </summary>
	public class FilePickerFileType
	{
		public static readonly FilePickerFileType Images = new FilePickerFileType(new Dictionary<DevicePlatform, IEnumerable<string>>
		{
			[DevicePlatform.Android] = new[] { "image/png", "image/jpeg" },
			[DevicePlatform.UWP] = new[] { "*.png", "*.jpg", "*.jpeg", "*.gif", "*.bmp" }
		});

		readonly IDictionary<DevicePlatform, IEnumerable<string>> fileTypes;

		public FilePickerFileType(IDictionary<DevicePlatform, IEnumerable<string>> fileTypes)
		{
			this.fileTypes = fileTypes;
		}

		public IEnumerable<string> Value => fileTypes.TryGetValue(DevicePlatform.UWP, out var types)
			? types
			: throw new PlatformNotSupportedException("This platform does not support this file type.");
	}

	public readonly struct DevicePlatform : IEquatable<DevicePlatform>
	{
		readonly string devicePlatform;

		DevicePlatform(string devicePlatform)
		{
			this.devicePlatform = devicePlatform;
		}

		public static DevicePlatform Android { get; } = new DevicePlatform(nameof(Android));

		public static DevicePlatform UWP { get; } = new DevicePlatform(nameof(UWP));

		public bool Equals(DevicePlatform other) => devicePlatform == other.devicePlatform;

		public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);

		public override int GetHashCode() => devicePlatform?.GetHashCode() ?? 0;

		public override string ToString() => devicePlatform ?? string.Empty;
	}

	public class FileResult
	{
		public FileResult(string fullPath)
		{
			FullPath = fullPath;
			FileName = Path.GetFileName(fullPath);
		}

		public string FullPath { get; }

		public string FileName { get; set; }

		public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
	}
}
