using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Documentation.Controls
{
    /// <summary>
    /// A damage check as the app's DamageCheck control keeps it (its XML: the photo's file and size,
    /// strokes and numbered markers in the photo's pixels), to be rendered into the document at most
    /// Width by Height, its strokes and markers ScaleRatio times their size.
    /// </summary>
    public class DamageCheck
    {
        #region Constructor
        public DamageCheck(string xml, int width, int height, double scaleRatio)
        {
            var damageCheck = XElement.Parse(xml);
            Width = width;
            Height = height;
            ScaleRatio = scaleRatio;
            RemoteImageUrl = damageCheck.Attribute("remoteimageurl")?.Value;
            ImageWidth = ParseInt(damageCheck.Attribute("width")?.Value);
            ImageHeight = ParseInt(damageCheck.Attribute("height")?.Value);
            Strokes = damageCheck.Descendants("Segment").Select(s => new Stroke(s)).ToArray();
            Markers = damageCheck.Descendants("DamageMarker").Select(m => new DamageMarker
            {
                Level = m.Attribute("level")?.Value ?? "1",
                X = ParseDouble(m.Attribute("x")?.Value),
                Y = ParseDouble(m.Attribute("y")?.Value),
                BackgroundColor = string.IsNullOrEmpty(m.Attribute("backgroundcolor")?.Value) ? "#FF0000" : m.Attribute("backgroundcolor").Value,
                TextColor = string.IsNullOrEmpty(m.Attribute("textcolor")?.Value) ? "#FFFFFF" : m.Attribute("textcolor").Value
            }).ToArray();
        }
        #endregion

        #region Properties
        public int Width { get; }

        public int Height { get; }

        public double ScaleRatio { get; }

        /// <summary>
        /// The photo's file in the job.
        /// </summary>
        public string RemoteImageUrl { get; }

        /// <summary>
        /// The photo as base64 text, when it could be fetched.
        /// </summary>
        public string ImageData { get; set; }

        /// <summary>
        /// The photo's size in pixels, the drawing's size when there is no photo.
        /// </summary>
        public int ImageWidth { get; }

        public int ImageHeight { get; }

        public Stroke[] Strokes { get; }

        public DamageMarker[] Markers { get; }
        #endregion

        private static int ParseInt(string value) => int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int result) ? result : 0;

        private static double ParseDouble(string value) => double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double result) ? result : 0;

        /// <summary>
        /// A marker showing its level (the kind of damage) at X, Y.
        /// </summary>
        public class DamageMarker
        {
            public string Level { get; set; }

            public double X { get; set; }

            public double Y { get; set; }

            public string BackgroundColor { get; set; }

            public string TextColor { get; set; }
        }
    }
}
