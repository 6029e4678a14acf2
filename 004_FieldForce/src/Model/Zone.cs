using FieldForce.Core;
using System;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;

namespace FieldForce.Model
{
    /// <summary>
    /// An area of an annotated image where a mark may be placed: a polygon in the image's
    /// coordinates, and the values a mark placed in it takes.
    /// </summary>
    public class Zone
    {
        public Zone(XElement configuration)
        {
            Id = configuration.AttributeValue("Id");
            // Points is a string such as "0,0;400,0;400,300", with ';' between points and ','
            // between x and y, in the invariant culture.
            Points = (configuration.AttributeValue("Points") ?? string.Empty).Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split(','))
                .Select(c => new Point(double.Parse(c[0], CultureInfo.InvariantCulture), double.Parse(c[1], CultureInfo.InvariantCulture)))
                .ToArray();
            // The bounding box lets a tap far from the zone skip the polygon test; a zone with no
            // points has an empty box that nothing falls in.
            MinX = Points.Select(p => p.X).DefaultIfEmpty(double.MaxValue).Min();
            MaxX = Points.Select(p => p.X).DefaultIfEmpty(double.MinValue).Max();
            MinY = Points.Select(p => p.Y).DefaultIfEmpty(double.MaxValue).Min();
            MaxY = Points.Select(p => p.Y).DefaultIfEmpty(double.MinValue).Max();
            // Each <DataItem DataSource="..." Value="..."/> is a value the mark's item takes.
            DataItems = configuration.Elements("DataItem").ToDictionary(d => d.AttributeValue("DataSource"), d => d.AttributeValue("Value"));
        }

        public string Id { get; }

        public Point[] Points { get; }

        public double MinX { get; }

        public double MaxX { get; }

        public double MinY { get; }

        public double MaxY { get; }

        public Dictionary<string, string> DataItems { get; }
    }
}
