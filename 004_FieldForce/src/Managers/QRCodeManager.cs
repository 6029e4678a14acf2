namespace FieldForce.Managers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Web;

    using FieldForce.Core;
    using Newtonsoft.Json;
    using QRCoder;
    using SkiaSharp;
    using SKColor = SkiaSharp.SKColor;

    /// <summary>
    /// The manager for handling QR code functions.
    /// </summary>
    public class QRCodeManager
    {
        /// <summary>
        /// Builds the QR code data.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="protocol">The protocol.</param>
        /// <param name="hostname">The hostname.</param>
        /// <param name="path">The path.</param>
        /// <param name="pin">The pin.</param>
        /// <param name="message">The message.</param>
        /// <param name="fields">The fields.</param>
        /// <returns>Returns the Qr Code.</returns>
        public static string BuildQRCodeData(Manager manager, string protocol, string hostname, string path, string pin, string message, Dictionary<string, string> fields)
        {
            // Construct the URI
            var uriBuilder = new UriBuilder(protocol, hostname)
            {
                Path = path
            };
            // With a PIN, the PIN and message are added to the fields and everything is sent
            // encrypted. Note that this writes into the caller's dictionary.
            if (pin.HasContent())
            {
                fields["_P"] = pin;
                fields["_M"] = message;

                // Build the block of fields.
                var fieldData = string.Join("&", fields.Select(f => $"{HttpUtility.UrlEncode(f.Key)}={HttpUtility.UrlEncode(f.Value)}"));

                // Encrypt the block of fields.
                uriBuilder.Query = $"Encrypted=True&Data={HttpUtility.UrlEncode(Convert.ToBase64String(manager.Encrypt(Encoding.UTF8.GetBytes(fieldData))))}";
            }
            else
            {
                // Without a PIN the fields go out in plain form, each key and value URL encoded.
                uriBuilder.Query = string.Join("&", fields.Select(f => $"{HttpUtility.UrlEncode(f.Key)}={HttpUtility.UrlEncode(f.Value)}"));
            }

            return uriBuilder.ToString();
        }

        /// <summary>
        /// Builds the QR code image.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="dimensions">The dimensions.</param>
        /// <param name="foreground">The foreground.</param>
        /// <param name="background">The background.</param>
        /// <returns>Returns the QR code image.</returns>
        public static byte[] BuildQRCodeImage(string content, int dimensions, string foreground, string background)
        {
            // Create the image surface to work with
            SKColor foregroundColour = ColorParser.ParseSkColor(foreground);
            // Both colours are parsed before the surface is created. The foreground paint here is
            // never used; RenderQRCode makes its own.
            SKColor backgroundColour = ColorParser.ParseSkColor(background);
            using (var paint = new SkiaSharp.SKPaint { Color = foregroundColour })
            using (var surface = SKSurface.Create(new SKImageInfo(dimensions, dimensions)))
            {
                // Start with the background colour
                surface.Canvas.Clear(backgroundColour);
                // The code fills the whole square with no offset, so any quiet zone must come from
                // the generator's matrix.
                QRCodeManager.RenderQRCode(surface.Canvas, foregroundColour, 0, 0, dimensions, dimensions, content);

                using (var image = surface.Snapshot())
                using (var data = image.Encode(SKEncodedImageFormat.Png, 100))
                {
                    // Quality 100 is passed to the encoder, and PNG is lossless.
                    return data.ToArray();
                }
            }
        }

        /// <summary>
        /// Renders the QR code.
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        /// <param name="foreground">The foreground.</param>
        /// <param name="xOffset">The x offset.</param>
        /// <param name="yOffset">The y offset.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="content">The content.</param>
        public static void RenderQRCode(SKCanvas canvas, SKColor foreground, float xOffset, float yOffset, float width, float height, string content)
        {
            using (QRCodeGenerator qRCodeGenerator = new QRCodeGenerator())
            {
                // Error correction level L gives the highest data capacity and the least damage
                // tolerance.
                using (var data = qRCodeGenerator.CreateQrCode(content, QRCodeGenerator.ECCLevel.L))
                {
                    using (var paint = new SKPaint() { Color = foreground })
                    {
                        var qrCodeSize = data.ModuleMatrix.Count;
                        var qrCodeMaxSize = data.ModuleMatrix.Max(x => x.Length);
                        // The module size is a fraction, not rounded, so the rectangles tile the
                        // area exactly. Adjacent edges may blend under anti-aliasing.
                        var componentHeight = height / qrCodeSize;
                        var componentWidth = width / qrCodeMaxSize;

                        for (int y = 0; y < qrCodeSize; y++)
                        {
                            var yPosition = yOffset + (y * componentHeight);
                            var rows = data.ModuleMatrix.ElementAt(y);
                            for (int x = 0; x < rows.Length; x++)
                            {
                                var xPosition = xOffset + (x * componentWidth);
                                // Only dark modules are drawn; light ones show the background
                                // already cleared by the caller.
                                if (rows[x])
                                {
                                    var rect = SKRect.Create(xPosition, yPosition, componentWidth, componentHeight);
                                    canvas.DrawRect(rect, paint);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
