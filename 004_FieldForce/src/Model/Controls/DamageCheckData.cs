/*
 * Holds a damage check and converts it to and from DamageCheck XML: an image reference and its
 * size, the strokes drawn over the image and the numbered markers placed on it. The XML
 * constructor looks up Segment, DamageMarker and DamagePhoto by name at any depth. ToXml writes
 * them under Segments, DamageMarkers and DamagePhoto, where that constructor finds them again.
 * Stroke text is parsed and written by Stroke, which SignatureData also uses.
 */
using FieldForce.Core;

using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace FieldForce.Model.Controls
{
    public class DamageCheckData : NotifyBase
    {
        /// <summary>
        /// Starting with empty collections lets ToXml enumerate Strokes and Markers on a new
        /// object.
        /// </summary>
        public DamageCheckData()
        {
            Strokes = new ObservableCollection<Stroke>();
            Markers = new ObservableCollection<Marker>();
        }

        public DamageCheckData(XElement configuration) : this()
        {
            // Width and height fall back to 0. The image URL comes from the root's remoteimageurl,
            // not from the copy ToXml also writes on DamagePhoto.
            Width = configuration.AttributeValue("width", 0);
            Height = configuration.AttributeValue("height", 0);
            Filename = configuration.AttributeValue("remoteimageurl");
            SourceImage = configuration.AttributeValue("sourceimage");
            Thumbnail = configuration.Descendants("DamagePhoto").FirstOrDefault().AttributeValue("image");

            // The single color attribute fills both the render colour and the stored colour of
            // each stroke.
            Strokes = new ObservableCollection<Stroke>(configuration.Descendants("Segment").Select(s => new Stroke(
                s.AttributeValue("created", DateTime.UtcNow),
                s.AttributeValue("color"),
                s.AttributeValue("color"),
                s.AttributeValue("weight", 2.0),
                s.Value)));

            // level becomes MarkerCode (1 when missing) and backgroundcolor becomes Color; a
            // missing x or y puts the marker at 0.
            Markers = new ObservableCollection<Marker>(configuration.Descendants("DamageMarker").Select(e => new Marker(
                e.AttributeValue("created", DateTime.UtcNow),
                e.AttributeValue("level", 1),
                e.AttributeValue("backgroundcolor"),
                e.AttributeValue("textcolor"),
                e.AttributeValue("x", 0.0),
                e.AttributeValue("y", 0.0))));
        }

        public string ToXml()
        {
            // A null Filename, SourceImage or Thumbnail is written as an empty string because
            // XAttribute rejects null values. A marker's null colour omits that attribute instead,
            // since XElement ignores null content. DateTime and double values are formatted by
            // XmlConvert, independent of the current culture.
            return 
                new XElement("DamageCheck",
                     new XAttribute("remoteimageurl", Filename ?? string.Empty),
                     new XAttribute("width", Width),
                     new XAttribute("height", Height),
                     new XAttribute("sourceimage", SourceImage ?? string.Empty),
                     new XElement("Segments", Strokes.Select(s => new XElement("Segment",
                         new XAttribute("weight", s.Weight),
                         new XAttribute("color", s.Colour),
                         new XAttribute("created", s.Created),
                         s.GetSegmentData()))),
                     new XElement("DamageMarkers", Markers.Select(m => new XElement("DamageMarker",
                         new XAttribute("level", m.MarkerCode),
                         new XAttribute("x", m.X),
                         new XAttribute("y", m.Y),
                         m.TextColor == null ? null : new XAttribute("textcolor", m.TextColor),
                         m.Color == null ? null : new XAttribute("backgroundcolor", m.Color),
                         new XAttribute("created", m.Created)))),
                     new XElement("DamagePhoto",
                         new XAttribute("image", Thumbnail ?? string.Empty),
                         new XAttribute("remoteimageurl", Filename ?? string.Empty))).ToString();
        }

        public ObservableCollection<Stroke> Strokes { get; set; }
        public ObservableCollection<Marker> Markers { get; set; }
        public string Filename { get; set; }
        public string Thumbnail { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string SourceImage { get; set; }
    }
}
