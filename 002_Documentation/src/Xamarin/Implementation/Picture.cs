using System.Threading.Tasks;
using Documentation.Wrappers;
using Syncfusion.DocIO.DLS;
using SkiaSharp;

namespace Documentation.Xamarin.Implementation
{
    public class Picture : IPicture
    {
        /// <summary>
        /// When resizing, the pixels themselves are shrunk and the picture is shown at 100%.
        /// Otherwise the original bytes are kept and scaled by percentage. For example, a ratio of
        /// 0.4 gives 40%. Either way scaleRatio multiplies the size shown.
        /// </summary>
        public async Task CreateAsync(IDocument document, byte[] imageData, int maxWidth, int maxHeight, bool resizeImage, double scaleRatio = 1)
        {
			float heightScale = 100f;

			if (resizeImage)
			{
				imageData = ResizeImage(imageData, maxWidth, maxHeight);
			}
			else
			{
				heightScale = GetImageRatio(imageData, maxWidth, maxHeight) * 100;
			}

			PictureSource = new WPicture((IWordDocument)document.Source);
            PictureSource.LoadImage(imageData);
			heightScale *= (float)scaleRatio;
			PictureSource.HeightScale = heightScale;
			// Width uses the height scale, so the aspect ratio is kept.
			PictureSource.WidthScale = heightScale;
        }

		/// <summary>
		/// Re-encodes as JPEG at quality 90, so any transparency is lost. A very small ratio can
		/// truncate a size to 0.
		/// </summary>
		private byte[] ResizeImage(byte[] sourceImageData, int maxWidth, int maxHeight)
		{
			using (var bitmap = SKBitmap.Decode(sourceImageData))
			{
				var ratio = bitmap.GetRatio(maxWidth, maxHeight);
				var newWidth = (int)(bitmap.Width * ratio);
				var newHeight = (int)(bitmap.Height * ratio);

				using (var resized = bitmap.Resize(new SKImageInfo(newWidth, newHeight), SKBitmapResizeMethod.Box))
				{
					using (var image = SKImage.FromBitmap(resized))
					using (var data = image.Encode(SKEncodedImageFormat.Jpeg, 90))
					{
						return data.ToArray();
					}
				}
			}
		}

		private float GetImageRatio(byte[] sourceImageData, int maxWidth, int maxHeight)
		{
			using (var bitmap = SKBitmap.Decode(sourceImageData))
			{
				return bitmap.GetRatio(maxWidth, maxHeight);
			}
		}

		IWPicture PictureSource { get; set; }

		public object Source { get { return PictureSource; } }
	}
}
