/*
 * Draws markers onto an annotation image and returns it as PNG bytes. The image is decoded and
 * scaled by GetRatio against the maximum size. Each marker then becomes a translucent circle with
 * its centred Id at the scaled position.
 */
using Documentation.Controls;
using Documentation.Renderers;
using Documentation.Wrappers;
using SkiaSharp;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Documentation.Implementation
{
    /// <summary>
    /// Represents the AnnotationRenderer
    /// </summary>
    public class AnnotationRenderer : IAnnotationRenderer
    {
        #region Methods
        /// <summary>
        /// This method is used for Annotion rendering
        /// </summary>
        /// <param name="annotation">the annotation data</param>
        /// <returns>the rendered annotation</returns>
        public async Task<byte[]> RenderAnnotationAsync(Annotation annotation)
        {
            using (var bitmap = annotation.ImageData.ParseSKBitmap())
            {
                float ratio = bitmap.GetRatio(annotation.MaxWidth, annotation.MaxHeight);

                int newWidth = (int)(bitmap.Width * ratio);
                int newHeight = (int)(bitmap.Height * ratio);

                // Scales circle and text size to the output, taking an 800-pixel longest side as
                // 1; e.g. a 1600×1000 result gives f = 2, text size 48 and circle radius 40.
                float f = Math.Max(newWidth, newHeight)/800f;

                using (var resizedBitmap = bitmap.Resize(new SKImageInfo(newWidth, newHeight), SKFilterQuality.High))
                {
                    using (var canvas = new SKCanvas(resizedBitmap))
                    {
                        float textSize = 24 * f;

                        foreach (var marker in annotation.AnnotationMarkers)
                        {

                            // Alpha 0xCC leaves the circle partly see-through over the image.
                            using (var circlePaint = new SKPaint()
                            {
                                IsAntialias = true,
                                Style = SKPaintStyle.Fill,
                                Color = ColorParser.Parse(marker.BackgroundColor).WithAlpha(0xCC)
                            })
                            using (var textPaint = new SKPaint()
                            {
                                IsAntialias = true,
                                Color = ColorParser.Parse(marker.TextColor),
                                TextSize = textSize
                            })
                            {
                                string text = marker.Id;
                                float textWidth = textPaint.MeasureText(text);

                                var path = textPaint.GetTextPath(text, 0, 0);

                                // Marker coordinates refer to the unscaled image, so they take the
                                // same ratio as the bitmap.
                                float x = (float)marker.X * ratio;
                                float y = (float)marker.Y * ratio;

                                canvas.DrawCircle(x,y, 20 * f, circlePaint);
                                // Centres the text horizontally by half its measured width and
                                // vertically by half its tight path height, since DrawText
                                // positions the baseline.
                                canvas.DrawText(text, x-textWidth/2, y+path.TightBounds.Height/2, textPaint);
                            }
                        }

                    }

                    // The resized bitmap, now carrying the markers, is encoded as PNG and copied
                    // out to a byte array.
                    using (SKImage image = SKImage.FromBitmap(resizedBitmap))
                    {
                        using (SKData encoded = image.Encode(SKEncodedImageFormat.Png, 100))
                        {
                            return encoded.ToArray();
                        }
                    }
                }
            }
        }
        #endregion
    }
}
