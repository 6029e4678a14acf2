/*
 * Draws an image action. The bytes come first from message data named by the bound data source,
 * then from a local image in the configuration package, and nothing is drawn if neither source
 * yields bytes. The bitmap is decoded with Skia, and the action's Stretch mode decides the source
 * and target rectangles passed to DrawBitmap.
 */
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;
using FieldForce.Model.Builder;
using FieldForce.ViewModels;
using SkiaSharp;
using System;
using System.Threading.Tasks;

namespace FieldForce.ImageBuilderActionRenderers
{
    [Expose(typeof(ImageBuilderActionRenderer), "Image")]
    public class ImageRenderer : ImageBuilderActionRenderer<Image>
    {
        protected override Task RenderAsync(MessageProcessorViewModel messageProcessorViewModel, FieldForce.Model.Imdb imdb, string prefix, SKCanvas canvas, Image action)
        {
            byte[] imageBytes = null;
            // Load failures are swallowed, so a missing or unreadable message file falls through
            // to the local-image fallback.
            try
            {
                if (!String.IsNullOrEmpty(action.DataSource))
                {
                    string path = imdb[BindableBase.PrefixDataSource(prefix, action.DataSource)];
                    if (!String.IsNullOrEmpty(path))
                    {
                        imageBytes = messageProcessorViewModel.Manager.LoadMessageData(messageProcessorViewModel.Message, path);
                    }
                }
            }
            catch
            {
            }
            try
            {
                // The configuration image is tried only when the message data gave nothing. Its
                // exceptions are also swallowed, which leaves imageBytes null.
                if (imageBytes == null && !String.IsNullOrEmpty(action.LocalImage))
                {
                    imageBytes = messageProcessorViewModel.Manager.LoadConfigurationData(messageProcessorViewModel.Message.ConfigurationPackage, action.LocalImage);
                }
            }
            catch
            {
            }
            // With no bytes from either source, the action completes without drawing.
            if (imageBytes == null)
            {
                return Task.CompletedTask;
            }
            using var readerBitmap = SKBitmap.Decode(imageBytes);
            SKRect sourceRect;
            SKRect targetRect;
            switch (action.Stretch)
            {
                case Stretch.Uniform:
                    {
                        // The scale is the smaller of the two ratios, so the whole bitmap fits and
                        // is centred with margins. For example, a 200x100 bitmap in a 100x100 box
                        // gives ratios 0.5 and 1 and a scale of 0.5. The drawn size is then
                        // 100x50, with offsets 0 and 25.
                        float uniformXProgress = (float)action.Width / readerBitmap.Width;
                        float uniformYProgress = (float)action.Height / readerBitmap.Height;
                        float uniformScale = Math.Min(uniformXProgress, uniformYProgress);
                        float uniformWidth = readerBitmap.Width * uniformScale;
                        float uniformHeight = readerBitmap.Height * uniformScale;
                        float uniformXOffset = (action.Width - uniformWidth) / 2;
                        float uniformYOffset = (action.Height - uniformHeight) / 2;
                        sourceRect = SKRect.Create(0, 0, readerBitmap.Width, readerBitmap.Height);
                        targetRect = SKRect.Create(action.X + uniformXOffset, action.Y + uniformYOffset, uniformWidth, uniformHeight);
                        break;
                    }
                case Stretch.None:
                    {
                        // Nothing is scaled: the bitmap's top-left region is copied 1:1, cropped
                        // in each dimension to the smaller of the box and the bitmap.
                        float noneWidth = Math.Min(action.Width, readerBitmap.Width);
                        float noneHeight = Math.Min(action.Height, readerBitmap.Height);
                        sourceRect = SKRect.Create(0, 0, noneWidth, noneHeight);
                        targetRect = SKRect.Create(action.X, action.Y, noneWidth, noneHeight);
                        break;
                    }
                case Stretch.Fill:
                    {
                        // The whole bitmap is stretched to the box, so its aspect ratio is not
                        // kept.
                        sourceRect = SKRect.Create(0, 0, readerBitmap.Width, readerBitmap.Height);
                        targetRect = SKRect.Create(action.X, action.Y, action.Width, action.Height);
                        break;
                    }
                case Stretch.UniformToFill:
                    {
                        // The scale is the larger ratio, so the box is fully covered. Instead of
                        // enlarging the target, the source is cropped to the box size divided by
                        // the scale and centred. For example, a 200x100 bitmap in a 100x100 box
                        // gives a scale of 1 and a 100x100 source at offset 50,0, so the middle
                        // square fills the box.
                        float uniformToFillXProgress = (float)action.Width / readerBitmap.Width;
                        float uniformToFillYProgress = (float)action.Height / readerBitmap.Height;
                        float uniformToFillScale = Math.Max(uniformToFillXProgress, uniformToFillYProgress);
                        float uniformToFillWidth = action.Width / uniformToFillScale;
                        float uniformToFillHeight = action.Height / uniformToFillScale;
                        float uniformToFillXOffset = (readerBitmap.Width - uniformToFillWidth) / 2;
                        float uniformToFillYOffset = (readerBitmap.Height - uniformToFillHeight) / 2;
                        sourceRect = SKRect.Create(uniformToFillXOffset, uniformToFillYOffset, uniformToFillWidth, uniformToFillHeight);
                        targetRect = SKRect.Create(action.X, action.Y, action.Width, action.Height);
                        break;
                    }
                default:
                    // A Stretch value outside the four handled cases throws instead of drawing.
                    throw new Exception($"Unknown stretch {action.Stretch}");
            }
            // High filter quality smooths the resampling whenever the source and target rectangles
            // differ in size.
            using var imagePaint = new SKPaint { FilterQuality = SKFilterQuality.High, IsAntialias = true };
            canvas.DrawBitmap(readerBitmap, sourceRect, targetRect, imagePaint);
            return Task.CompletedTask;
        }
    }
}
