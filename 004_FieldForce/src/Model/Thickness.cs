using System.Globalization;
using System.Linq;

namespace FieldForce.Model
{
    /// <summary>
    /// Space around the four sides of an item.
    /// </summary>
    public class Thickness
    {
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }

        /// <summary>
        /// Reads "all", "horizontal,vertical" or "left,top,right,bottom" in invariant culture; a
        /// missing or unreadable value gives no space.
        /// </summary>
        public static Thickness Parse(string value)
        {
            var parts = (value ?? string.Empty).Split(',').Select(p => double.TryParse(p, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : 0).ToArray();
            switch (parts.Length)
            {
                case 1:
                    return new Thickness { Left = parts[0], Top = parts[0], Right = parts[0], Bottom = parts[0] };
                case 2:
                    return new Thickness { Left = parts[0], Top = parts[1], Right = parts[0], Bottom = parts[1] };
                case 4:
                    return new Thickness { Left = parts[0], Top = parts[1], Right = parts[2], Bottom = parts[3] };
                default:
                    return new Thickness();
            }
        }
    }
}
