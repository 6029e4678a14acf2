// Stands in for Xamarin.Essentials.Map: opens a geo: address through the Launcher, as Android
// opens one in the maps app.
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
	public static class Map
	{
		public static Task OpenAsync(double latitude, double longitude, MapLaunchOptions options)
		{
			var at = string.Format(CultureInfo.InvariantCulture, "{0},{1}", latitude, longitude);
			return Launcher.OpenAsync($"geo:{at}?q={at}");
		}

		public static Task OpenAsync(Placemark placemark, MapLaunchOptions options)
		{
			var parts = new[] { placemark.SubThoroughfare, placemark.Thoroughfare, placemark.SubLocality, placemark.Locality,
				placemark.SubAdminArea, placemark.AdminArea, placemark.PostalCode, placemark.CountryName };
			return Launcher.OpenAsync("geo:0,0?q=" + Uri.EscapeDataString(string.Join(", ", parts.Where(p => !string.IsNullOrWhiteSpace(p)))));
		}
	}

	public class MapLaunchOptions
	{
		public NavigationMode NavigationMode { get; set; }
	}

	public enum NavigationMode
	{
		None,
		Default,
		Bicycling,
		Driving,
		Transit,
		Walking
	}

	public class Placemark
	{
		public string CountryCode { get; set; }
		public string CountryName { get; set; }
		public string FeatureName { get; set; }
		public string PostalCode { get; set; }
		public string SubLocality { get; set; }
		public string Thoroughfare { get; set; }
		public string SubThoroughfare { get; set; }
		public string Locality { get; set; }
		public string AdminArea { get; set; }
		public string SubAdminArea { get; set; }
	}
}
