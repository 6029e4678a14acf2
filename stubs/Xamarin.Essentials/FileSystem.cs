// Stands in for Xamarin.Essentials.FileSystem: the app's private folders, here under the user's
// local app data (or FIELDFORCE_DATA when set), as an Android app has files/ and cache/.
using System;
using System.IO;

namespace Xamarin.Essentials
{
	public static class FileSystem
	{
		public static string AppDataDirectory => Directory.CreateDirectory(Environment.GetEnvironmentVariable("FIELDFORCE_DATA")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FieldForce")).FullName;

		public static string CacheDirectory => Directory.CreateDirectory(Path.Combine(AppDataDirectory, ".cache")).FullName;
	}
}
