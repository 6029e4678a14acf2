using FieldForce.Model;

namespace FieldForce.Core
{
    /// <summary>
    /// Takes the touches on a view that InteractionEffect.InteractionHub names: the platform's
    /// effect calls Down when a finger touches, Move as it moves, Up when it lifts, each with the
    /// points since the last call, and Tapped before Up when it lifted near where it touched.
    /// </summary>
    public interface IInteractionHub
    {
        /// <summary>
        /// True when the hub wants only the touches of a finger in contact with the screen.
        /// </summary>
        bool FilterInContact { get; }

        void Down(Point[] points);

        void Move(Point[] points);

        void Up(Point[] points);

        void Tapped(Point point);
    }
}
