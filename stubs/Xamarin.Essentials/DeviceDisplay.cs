// Stands in for Xamarin.Essentials.DeviceDisplay: a console host draws no pixels, so its display
// has one pixel per layout unit.
namespace Xamarin.Essentials
{
	public static class DeviceDisplay
	{
		public static DisplayInfo MainDisplayInfo => new DisplayInfo(1);
	}

	public readonly struct DisplayInfo
	{
		public DisplayInfo(double density)
		{
			Density = density;
		}

		public double Density { get; }
	}
}
