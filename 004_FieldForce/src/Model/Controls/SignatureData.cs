/*
 * Keeps drawn strokes as point lists and converts them to and from text. That text is a list of
 * semicolon-separated segments, each made of four invariant-culture numbers x1,y1,x2,y2.
 * SignatureData wraps one signature's strokes with a timestamp. Stroke parses the text in its
 * constructor and writes it back in GetSegmentData, so those two must keep the same format.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using FieldForce.Core;

namespace FieldForce.Model.Controls
{
    /// <summary>
    /// A signature's strokes and when it was made. It is kept in the message's values as XML, in
    /// the same shape as the DamageCheck XML's segments:
    /// &lt;Signature datetime=".."&gt;&lt;Segments&gt;&lt;Segment weight="2" color="#000000" created=".."&gt;x1,y1,x2,y2;..&lt;/Segment&gt;..
    /// </summary>
    public class SignatureData
    {
        public SignatureData()
        {
            Strokes = new ObservableCollection<Stroke>();
        }

        /// <summary>
        /// Reads the XML that ToXml writes; a missing weight is 2 and a missing time is now (UTC).
        /// </summary>
        public SignatureData(XElement configuration) : this()
        {
            DateTime = configuration.AttributeValue("datetime", DateTime.UtcNow);
            Strokes = new ObservableCollection<Stroke>(configuration.Descendants("Segment").Select(s => new Stroke(
                s.AttributeValue("created", DateTime.UtcNow),
                s.AttributeValue("color"),
                s.AttributeValue("color"),
                s.AttributeValue("weight", 2.0),
                s.Value)));
        }

        /// <summary>
        /// The signature of the XML text, or null when the text is empty or not such XML.
        /// </summary>
        public static SignatureData Parse(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml))
                return null;
            // A failure here also yields null rather than an exception, including a bad number
            // that makes double.Parse throw inside the Stroke constructor.
            try
            {
                return new SignatureData(XElement.Parse(xml));
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string ToXml()
        {
            // A null stroke colour is written as an empty attribute because XAttribute rejects
            // null values.
            return new XElement("Signature",
                new XAttribute("datetime", DateTime),
                new XElement("Segments", Strokes.Select(s => new XElement("Segment",
                    new XAttribute("weight", s.Weight),
                    new XAttribute("color", s.Colour ?? string.Empty),
                    new XAttribute("created", s.Created),
                    s.GetSegmentData())))).ToString();
        }

        public ObservableCollection<Stroke> Strokes { get; set; }
        public DateTime DateTime { get; set; }
    }

    /// <summary>
    /// One drawn line as an ordered list of points. Colour and RenderColour are separate
    /// properties, but both readers shown fill them from the same attribute.
    /// </summary>
    public class Stroke
    {
        public Stroke()
        {
            // Points exists before the parsing constructor adds to it, because that constructor
            // calls this() first.
            Created = DateTime.UtcNow;
            Points = new ObservableCollection<Xamarin.Forms.Point>();
        }

        public Stroke(DateTime created, string renderColour, string colour, double weight, string segmentData)
            : this()
        {
            Created = created;
            Colour = colour;
            RenderColour = renderColour;
            Weight = weight;

            // Empty entries are dropped, so a trailing ";" is harmless. Any segment without
            // exactly four numbers is skipped.
            foreach (var segment in segmentData.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var coords = segment.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                if (coords.Length == 4)
                {
                    // Only the first segment adds its start point; later segments add just their
                    // end point. Example: "0,0,1,1;1,1,2,3" gives the points (0,0), (1,1), (2,3).
                    if (!Points.Any())
                    {
                        var x = double.Parse(coords[0], CultureInfo.InvariantCulture);
                        var y = double.Parse(coords[1], CultureInfo.InvariantCulture);

                        Points.Add(new Xamarin.Forms.Point(x, y));
                    }

                    var x2 = double.Parse(coords[2], CultureInfo.InvariantCulture);
                    var y2 = double.Parse(coords[3], CultureInfo.InvariantCulture);

                    Points.Add(new Xamarin.Forms.Point(x2, y2));
                }
            }
        }

        public string GetSegmentData()
        {
            // Writes one entry per pair of neighbouring points, so n points give n-1 entries, and
            // one point or none gives an empty string.
            var stringBuilder = new System.Collections.Generic.List<string>();

            // -1 marks that no previous point has been seen yet.
            var x = -1.0;
            var y = -1.0;

            foreach (var s in Points)
            {
                if (!x.Equals(-1.0) && !y.Equals(-1.0))
                {
                    // Uses the invariant culture to match the parsing; the points (0,0), (1,1),
                    // (2,3) give "0,0,1,1;1,1,2,3".
                    stringBuilder.Add(FormattableString.Invariant($"{x},{y},{s.X},{s.Y}"));
                }

                x = s.X;
                y = s.Y;
            }

            return string.Join(";", stringBuilder);
        }

        public DateTime Created { get; set; }
        public string Colour { get; set; }
        public string RenderColour { get; set; }
        public double Weight { get; set; }
        public ObservableCollection<Xamarin.Forms.Point> Points { get; set; }
    }
}
