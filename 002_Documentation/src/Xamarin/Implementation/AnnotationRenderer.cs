/*
 * Decodes an image, scales it to fit the annotation's maximum size, draws a labelled circle marker
 * at each annotation point and returns the result as PNG bytes. The ratio from GetRatio sizes the
 * bitmap and also scales each marker's coordinates, so markers given in the original image's
 * pixels land on the same spot in the smaller image.
 */
using System.Threading.Tasks;
using Documentation.Controls;
using Documentation.Renderers;
using SkiaSharp;

namespace Documentation.Xamarin.Implementation
{
	public class AnnotationRenderer : IAnnotationRenderer
	{
		public async Task<byte[]> RenderAnnotationAsync(Annotation annotation)
		{
			using (var raw = SKBitmap.Decode(annotation.ImageData))
			{
				var ratio = raw.GetRatio(annotation.MaxWidth, annotation.MaxHeight);
				var newWidth = (int)(raw.Width * ratio);
				var newHeight = (int)(raw.Height * ratio);

				// Text and circle sizes grow with the result's longer side, measured against 800
				// pixels. A 1600 by 1200 result gives a ratio of 2, so a 48 font and a 40 radius.
				var textSizeRatio = (float)System.Math.Max(newWidth, newHeight) / 800f;

				using (var resized = raw.Resize(new SKImageInfo(newWidth, newHeight), SKBitmapResizeMethod.Box))
				{
					using (var canvas = new SKCanvas(resized))
					{
						var fontSize = 24f * textSizeRatio;

						foreach (var a in annotation.AnnotationMarkers)
						{
							using (var fill = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Fill, Color = ColorParser.Parse(a.BackgroundColor).WithAlpha(204) })
							using (var text = new SKPaint { IsAntialias = true, Color = ColorParser.Parse(a.TextColor), TextSize = fontSize })
							{
								var indexText = a.Id;
								var textWidth = text.MeasureText(indexText);
								var textPath = text.GetTextPath(indexText, 0, 0);

								var x = (float)a.X * ratio;
								var y = (float)a.Y * ratio;

								canvas.DrawCircle(x, y, 20 * textSizeRatio, fill);
								canvas.DrawText(indexText, x - (textWidth / 2), y + (textPath.TightBounds.Height / 2), text);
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
	}
}
