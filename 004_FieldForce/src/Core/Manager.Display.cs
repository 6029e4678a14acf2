namespace FieldForce.Core
{
	public partial class Manager
	{
		/// <summary>
		/// Device pixels per layout unit, for the views that draw in pixels.
		/// </summary>
		public float ScaleFactor => (float)Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Density;
	}
}
