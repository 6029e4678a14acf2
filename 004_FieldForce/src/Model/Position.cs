using System;

namespace FieldForce.Model
{
    /// <summary>
    /// A GPS fix: where, how sure, and when.
    /// </summary>
    public class Position
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double Accuracy { get; set; }

        public double Altitude { get; set; }

        public double AltitudeAccuracy { get; set; }

        public double Heading { get; set; }

        public double Speed { get; set; }

        public DateTimeOffset Timestamp { get; set; }
    }
}
