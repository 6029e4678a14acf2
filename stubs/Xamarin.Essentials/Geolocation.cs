// Stands in for Xamarin.Essentials.Geolocation: this machine has no GPS, so the position is read
// from a file, "latitude,longitude[,accuracy]" (FIELDFORCE_LOCATION, else location.txt in the app's
// folder), as a fix comes from the receiver; without the file there is no fix.
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
	public static class Geolocation
	{
		public static Task<Location> GetLocationAsync(GeolocationRequest request, CancellationToken cancellationToken)
		{
			var file = Environment.GetEnvironmentVariable("FIELDFORCE_LOCATION") ?? Path.Combine(FileSystem.AppDataDirectory, "location.txt");
			if (!File.Exists(file))
			{
				Console.WriteLine("Geolocation: no fix");
				return Task.FromResult<Location>(null);
			}
			var parts = File.ReadAllText(file).Trim().Split(',');
			var location = new Location(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture))
			{
				Accuracy = parts.Length > 2 ? double.Parse(parts[2], CultureInfo.InvariantCulture) : (double?)null,
				Timestamp = DateTimeOffset.UtcNow
			};
			Console.WriteLine($"Geolocation: {location.Latitude.ToString(CultureInfo.InvariantCulture)},{location.Longitude.ToString(CultureInfo.InvariantCulture)}");
			return Task.FromResult(location);
		}
	}

	public class GeolocationRequest
	{
		public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout)
		{
		}
	}

	public enum GeolocationAccuracy
	{
		Best
	}

	public class Location
	{
		public Location(double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public double Latitude { get; }

		public double Longitude { get; }

		public double? Accuracy { get; set; }

		public double? Altitude { get; set; }

		public double? VerticalAccuracy { get; set; }

		public double? Course { get; set; }

		public double? Speed { get; set; }

		public DateTimeOffset Timestamp { get; set; }
	}
}
