using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Documentation.Controls
{
    /// <summary>
    /// A line drawn by a finger, read from a Segment element of the app's signature and damage
    /// check XML: weight and color attributes, the points as "x1,y1,x2,y2;..." segments.
    /// </summary>
    public class Stroke
    {
        #region Constructor
        public Stroke(XElement segment)
        {
            Weight = double.TryParse(segment.Attribute("weight")?.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double weight) ? weight : 2;
            Color = string.IsNullOrEmpty(segment.Attribute("color")?.Value) ? "#000000" : segment.Attribute("color").Value;
            var points = new List<(double X, double Y)>();
            foreach (var coordinates in segment.Value.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Split(','))
                .Where(c => c.Length == 4))
            {
                // Each segment repeats the end of the one before, so only the first adds its start.
                if (!points.Any())
                {
                    points.Add((Parse(coordinates[0]), Parse(coordinates[1])));
                }
                points.Add((Parse(coordinates[2]), Parse(coordinates[3])));
            }
            Points = points.ToArray();
        }
        #endregion

        #region Properties
        public double Weight { get; }

        public string Color { get; }

        public (double X, double Y)[] Points { get; }
        #endregion

        private static double Parse(string value) => double.Parse(value, CultureInfo.InvariantCulture);
    }
}
