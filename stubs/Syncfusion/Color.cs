// Stands in for Syncfusion.Drawing.Color: the colour DocIO's formats take.
namespace Syncfusion.Drawing
{
	public struct Color
	{
		public static Color FromArgb(int alpha, int red, int green, int blue)
		{
			return new Color { R = (byte)red, G = (byte)green, B = (byte)blue };
		}

		public byte R { get; private set; }
		public byte G { get; private set; }
		public byte B { get; private set; }

		/// <summary>
		/// The colour as Word writes it, RRGGBB (Word has no alpha).
		/// </summary>
		internal string ToHex() => $"{R:X2}{G:X2}{B:X2}";
	}
}
