using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Documentation.Controls;
using Documentation.Renderers;
using SkiaSharp;

namespace Documentation.Xamarin.Implementation
{
	/// <summary>
	/// Draws a damage check as a PNG: its photo (white when there is none) fitted into Width by
	/// Height, then its strokes and its markers numbered with their levels, as AnnotationRenderer
	/// draws markers.
	/// </summary>
	public class DamageCheckRenderer : IDamageCheckRenderer
	{
		public async Task<byte[]> RenderDamageCheckAsync(DamageCheck damageCheck)
		{
			using (var raw = LoadPhoto(damageCheck))
			{
				var ratio = raw.GetRatio(damageCheck.Width, damageCheck.Height);
				var newWidth = Math.Max(1, (int)(raw.Width * ratio));
				var newHeight = Math.Max(1, (int)(raw.Height * ratio));

				// Line weights and markers are relative to an 800 px longest side, as the app draws
				// them, times the field's scale ratio.
				var sizeRatio = (float)(Math.Max(newWidth, newHeight) / 800f * damageCheck.ScaleRatio);

				using (var resized = raw.Resize(new SKImageInfo(newWidth, newHeight), SKFilterQuality.High))
				{
					using (var canvas = new SKCanvas(resized))
					{
						foreach (var stroke in damageCheck.Strokes.Where(s => s.Points.Length > 0))
						{
							using (var paint = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Stroke, StrokeWidth = (float)stroke.Weight * sizeRatio, Color = ColorParser.Parse(stroke.Color) })
							using (var path = new SKPath())
							{
								path.MoveTo((float)stroke.Points[0].X * ratio, (float)stroke.Points[0].Y * ratio);
								foreach (var point in stroke.Points.Skip(1))
								{
									path.LineTo((float)point.X * ratio, (float)point.Y * ratio);
								}
								canvas.DrawPath(path, paint);
							}
						}

						foreach (var marker in damageCheck.Markers)
						{
							using (var fill = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Fill, Color = ColorParser.Parse(marker.BackgroundColor).WithAlpha(204) })
							using (var text = new SKPaint { IsAntialias = true, Color = ColorParser.Parse(marker.TextColor), TextSize = 24f * sizeRatio, TextAlign = SKTextAlign.Center })
							{
								var x = (float)marker.X * ratio;
								var y = (float)marker.Y * ratio;
								canvas.DrawCircle(x, y, 20 * sizeRatio, fill);
								canvas.DrawText(marker.Level, x, y + text.TextSize / 3, text);
							}
						}
					}

					using (var image = SKImage.FromBitmap(resized))
					using (var data = image.Encode(SKEncodedImageFormat.Png, 100))
					{
						return data.ToArray();
					}
				}
			}
		}

		/// <summary>
		/// The photo, or a white picture of the drawing's size when there is none.
		/// </summary>
		static SKBitmap LoadPhoto(DamageCheck damageCheck)
		{
			if (!string.IsNullOrEmpty(damageCheck.ImageData))
			{
				return SKBitmap.Decode(Convert.FromBase64String(damageCheck.ImageData)) ?? throw new InvalidDataException("The damage check photo is not a picture");
			}
			if (damageCheck.ImageWidth <= 0 || damageCheck.ImageHeight <= 0)
			{
				throw new InvalidDataException("The damage check has neither a photo nor a size");
			}
			var blank = new SKBitmap(damageCheck.ImageWidth, damageCheck.ImageHeight);
			blank.Erase(SKColors.White);
			return blank;
		}
	}
}
