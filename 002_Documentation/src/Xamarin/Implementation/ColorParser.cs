/*
 * Turns a colour string into a SkiaSharp colour, accepting hex codes that start with '#' or a
 * short set of English colour names.
 */
using System;

namespace Documentation.Xamarin.Implementation
{
    public static class ColorParser
    {
        public static SkiaSharp.SKColor Parse(string colorName)
        {
            SkiaSharp.SKColor color;
            // Hex strings go to SKColor.Parse, so the accepted formats and what happens on a bad
            // code are decided by SkiaSharp.
            if (colorName.StartsWith("#"))
            {
                color = SkiaSharp.SKColor.Parse(colorName);
            }
            else
            {
                // Names are lowercased before matching, so "Red" and "RED" both give red.
                switch (colorName.ToLower())
                {
                    case "red":
                        color = SkiaSharp.SKColors.Red;
                        break;

                    case "blue":
                        color = SkiaSharp.SKColors.Blue;
                        break;

                    case "green":
                        color = SkiaSharp.SKColors.Green;
                        break;

                    case "white":
                        color = SkiaSharp.SKColors.White;
                        break;

                    case "yellow":
                        color = SkiaSharp.SKColors.Yellow;
                        break;

                    case "orange":
                        color = SkiaSharp.SKColors.Orange;
                        break;

                    case "black":
                        color = SkiaSharp.SKColors.Black;
                        break;

                    case "gray":
                        color = SkiaSharp.SKColors.Gray;
                        break;

                    // Any unknown name, including an empty string, falls back to black rather than
                    // failing.
                    default:
                        color = SkiaSharp.SKColors.Black;
                        break;
                }
            }

            return color;
        }
    }
}
