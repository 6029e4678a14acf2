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
	/// Draws a signature's strokes, black on transparent, as a PNG.
	/// </summary>
	public class SignatureRenderer : ISignatureRenderer
	{
		public async Task<byte[]> RenderSignatureAsync(Signature signature)
		{
			var points = signature.Strokes.SelectMany(s => s.Points).ToArray();
			if (points.Length == 0)
			{
				throw new InvalidDataException("The signature has no strokes");
			}

			// The strokes' bounds are fitted into Width by Height (a side of 0 is not limited), so
			// the signature fills the picture whatever size the pad had.
			var left = (float)points.Min(p => p.X);
			var top = (float)points.Min(p => p.Y);
			var drawnWidth = Math.Max(1f, (float)points.Max(p => p.X) - left);
			var drawnHeight = Math.Max(1f, (float)points.Max(p => p.Y) - top);
			var ratio = Math.Min(signature.Width > 0 ? signature.Width / drawnWidth : 1f, signature.Height > 0 ? signature.Height / drawnHeight : 1f);
			var margin = 4f;
			var width = (int)Math.Ceiling(drawnWidth * ratio + 2 * margin);
			var height = (int)Math.Ceiling(drawnHeight * ratio + 2 * margin);

			using (var surface = SKSurface.Create(new SKImageInfo(width, height)))
			{
				var canvas = surface.Canvas;
				canvas.Clear(SKColors.Transparent);
				foreach (var stroke in signature.Strokes.Where(s => s.Points.Length > 0))
				{
					using (var paint = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Stroke, StrokeCap = SKStrokeCap.Round, StrokeJoin = SKStrokeJoin.Round, StrokeWidth = (float)stroke.Weight, Color = ColorParser.Parse(stroke.Color) })
					using (var path = new SKPath())
					{
						path.MoveTo(margin + ((float)stroke.Points[0].X - left) * ratio, margin + ((float)stroke.Points[0].Y - top) * ratio);
						foreach (var point in stroke.Points.Skip(1))
						{
							path.LineTo(margin + ((float)point.X - left) * ratio, margin + ((float)point.Y - top) * ratio);
						}
						canvas.DrawPath(path, paint);
					}
				}

				using (var image = surface.Snapshot())
				using (var data = image.Encode(SKEncodedImageFormat.Png, 100))
				{
					return data.ToArray();
				}
			}
		}
	}
}
