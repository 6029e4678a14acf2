using System;
using SkiaSharp;

namespace Documentation.Implementation
{
    /// <summary>
    /// Represents the ColorParser class
    /// </summary>
    public static class ColorParser
    {
        /// <summary>
        /// Parses a hex color or a known color name; unknown names give black.
        /// </summary>
        /// <param name="colorName">the hex value or name of the color</param>
        /// <returns>the parsed color</returns>
        public static SKColor Parse(string colorName)
        {
            // Null input throws here. Hex strings go to SKColor.Parse, which throws on malformed
            // hex.
            if (colorName.StartsWith("#"))
            {
                return SKColor.Parse(colorName);
            }
            else
            {
                // Names are matched case-insensitively; any name not listed falls back to black.
                switch (colorName.ToLower())
                {
                    case "red":
                        return SKColors.Red;
                    case "blue":
                        return SKColors.Blue;
                    case "green":
                        return SKColors.Green;
                    case "white":
                        return SKColors.White;
                    case "yellow":
                        return SKColors.Yellow;
                    case "orange":
                        return SKColors.Orange;
                    case "black":
                        return SKColors.Black;
                    case "gray":
                        return SKColors.Gray;
                    default:
                        return SKColors.Black;

                }
            }
        }
    }
}
