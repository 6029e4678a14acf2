namespace FieldForce.Model
{
    /// <summary>
    /// Where a touch is on a view, in the platform's pixels from the view's top left corner.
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
    }
}
