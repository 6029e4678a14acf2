/*
 * Extension helpers that convert SkiaSharp colours to Syncfusion colours, collect typed children
 * and work out bitmap scale ratios.
 */
using System;
using System.Collections.Generic;
using SkiaSharp;
using Syncfusion.DocIO.DLS;
using Syncfusion.Drawing;
using Color = Syncfusion.Drawing.Color;

namespace Documentation.Xamarin.Implementation
{
	public static partial class Extensions
	{
		public static Color ToSyncfusion(this SkiaSharp.SKColor color)
		{
			return Color.FromArgb(color.Alpha, color.Red, color.Green, color.Blue);
		}

        public static T[] FindChildren<T>(this ICompositeEntity compositeEntity) where T : Entity
        {
            var found = new List<T>();
            FindChildrenInternal(compositeEntity, found);
            return found.ToArray();
        }

        /// <summary>
        /// Returns the single scale that fits the bitmap inside both limits while keeping its
        /// aspect, and a limit of 0 leaves that side unconstrained. For a 2000 by 1000 bitmap with
        /// limits 800 and 0, the ratios are 0.4 and 1, so 0.4. Limits larger than the bitmap give a
        /// ratio above 1.
        /// </summary>
        public static float GetRatio(this SKBitmap bitmap, int maxWidth, int maxHeight)
        {
			var originalBitmapWidth = bitmap.Width;
			var originalBitmapHeight = bitmap.Height;

			if (maxWidth == 0)
			{
				maxWidth = originalBitmapWidth;
			}

			if (maxHeight == 0)
			{
				maxHeight = originalBitmapHeight;
			}

			var widthRatio = (float)maxWidth / originalBitmapWidth;
			var heightRatio = (float)maxHeight / originalBitmapHeight;

			return Math.Min(widthRatio, heightRatio);
        }
    }
}
