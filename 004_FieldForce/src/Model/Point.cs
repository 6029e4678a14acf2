namespace FieldForce.Model
{
    /// <summary>
    /// A touch position in the touched view's pixels, as the interaction effect reports it to an
    /// IInteractionHub.
    /// </summary>
    public class Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }

        /// <summary>
        /// The same position as a Xamarin.Forms point, as strokes keep their points.
        /// </summary>
        public static implicit operator Xamarin.Forms.Point(Point point) => new Xamarin.Forms.Point(point.X, point.Y);
    }
}
