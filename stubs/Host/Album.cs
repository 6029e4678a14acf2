// Stands in for the Android host's photo album (005's platform services): this machine has no
// gallery, so each picture is written to the Album folder beside the app's folder and its path
// printed.
using System;
using System.IO;
using System.Threading.Tasks;
using FieldForce.Core;

namespace FieldForce.Host
{
	[Expose(typeof(IPlatform))]
	public partial class Platform : IPlatform
	{
		public Task StoreToAlbumAsync(byte[] data, string filename)
		{
			var folder = Directory.CreateDirectory(Path.Combine(Xamarin.Essentials.FileSystem.AppDataDirectory, "Album")).FullName;
			var file = Path.Combine(folder, Path.GetFileName(filename));
			File.WriteAllBytes(file, data);
			Console.WriteLine($"Album: {file}");
			return Task.CompletedTask;
		}
	}
}
