/*
 * Parses a GPS zone from a point list attribute and precomputes its bounding box from the parsed
 * points. Points are written as "lat,lon" pairs separated by semicolons.
 */
using FieldForce.Core;
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace FieldForce.Model
{
    public class GpsZone
    {
        public GpsZone(XElement configuration)
        {
            Id = configuration.AttributeValue("Id");
            // Empty segments from stray semicolons are dropped. Fields beyond the second in a pair
            // are ignored, and a pair with fewer than two fields throws. Invariant culture means
            // decimals must use a dot.
            Points = configuration.AttributeValue("Points").Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => new
                {
                    p,
                    c = p.Split(new string[] { "," }, StringSplitOptions.None)
                })
                .Select(a => new Position
                {
                    Latitude = double.Parse(a.c[0], CultureInfo.InvariantCulture),
                    Longitude = double.Parse(a.c[1], CultureInfo.InvariantCulture)
                })
                .ToArray();
            // Min and Max on an empty point list throw, so a zone needs at least one point. For
            // example, "51.5,-0.1;51.6,-0.2" gives latitudes 51.5 to 51.6 and longitudes -0.2 to
            // -0.1.
            MinLatitude = Points.Min(p => p.Latitude);
            MaxLatitude = Points.Max(p => p.Latitude);
            MinLongitude = Points.Min(p => p.Longitude);
            MaxLongitude = Points.Max(p => p.Longitude);
        }
        public string Id { get; }
        public Position[] Points { get; }
        public double MinLatitude { get; }
        public double MaxLatitude { get; }
        public double MinLongitude { get; }
        public double MaxLongitude { get; }
    }
}
