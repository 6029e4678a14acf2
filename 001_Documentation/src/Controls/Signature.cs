using System.Linq;
using System.Xml.Linq;

namespace Documentation.Controls
{
    /// <summary>
    /// A signature as the app's Signature control keeps it (its XML: Segments of Segment strokes),
    /// to be rendered into the document at most Width by Height.
    /// </summary>
    public class Signature
    {
        #region Constructor
        /// <summary>
        /// Empty data is a signature with no strokes; data that is no XML throws.
        /// </summary>
        public Signature(string data, int width, int height)
        {
            Width = width;
            Height = height;
            Strokes = string.IsNullOrWhiteSpace(data)
                ? new Stroke[0]
                : XElement.Parse(data).Descendants("Segment").Select(s => new Stroke(s)).ToArray();
        }
        #endregion

        #region Properties
        public int Width { get; }

        public int Height { get; }

        public Stroke[] Strokes { get; }
        #endregion
    }
}
