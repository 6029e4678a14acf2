/*
 * Holds one damage marker: when it was created, its level code, its background and text colours,
 * and its position. DamageCheckData fills it from a DamageMarker element and writes the same
 * fields back.
 */
using System;

namespace FieldForce.Model.Controls
{
    public class Marker
    {
        public Marker(DateTime created, int markerCode, string color, string textColor, double x, double y)
        {
            Created = created;
            MarkerCode = markerCode;
            Color = color;
            TextColor = textColor;
            X = x;
            Y = y;
        }

        public DateTime Created { get; set; }
        public int MarkerCode { get; set; }
        public string Color { get; set; }
        public string TextColor { get; set; }

        public double X { get; set; }
        public double Y { get; set; }
    }
}
