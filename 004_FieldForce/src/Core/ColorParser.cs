using SkiaSharp;
using Xamarin.Forms;

namespace FieldForce.Core
{
    public static class ColorParser
    {
        /// <summary>
        /// "#" colours go to SKColor.Parse; otherwise a few names, ignoring case; anything else is black.
        /// </summary>
        public static SKColor ParseSkColor(string color)
        {
            if (color.StartsWith("#"))
                return SKColor.Parse(color);
            switch (color.ToLower())
            {
                case "red": return SKColors.Red;
                case "blue": return SKColors.Blue;
                case "green": return SKColors.Green;
                case "white": return SKColors.White;
                case "yellow": return SKColors.Yellow;
                case "orange": return SKColors.Orange;
                case "gray": return SKColors.Gray;
                default: return SKColors.Black;
            }
        }

        /// <summary>
        /// The colour amount of the way from "from" to "to": 0 gives from, 1 gives to.
        /// </summary>
        public static Color Blend(Color from, Color to, double amount) =>
            new Color(from.R + (to.R - from.R) * amount, from.G + (to.G - from.G) * amount, from.B + (to.B - from.B) * amount, from.A + (to.A - from.A) * amount);

        public static SKColor Blend(SKColor from, SKColor to, double amount) =>
            new SKColor(Mix(from.Red, to.Red, amount), Mix(from.Green, to.Green, amount), Mix(from.Blue, to.Blue, amount), Mix(from.Alpha, to.Alpha, amount));

        static byte Mix(byte from, byte to, double amount) => (byte)(from + (to - from) * amount + 0.5);
    }
}
