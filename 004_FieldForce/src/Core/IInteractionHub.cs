using FieldForce.Model;

namespace FieldForce.Core
{
    /// <summary>
    /// Takes the touches on a view that InteractionEffect.InteractionHub names: each call gives the
    /// points of one touch event, oldest first.
    /// </summary>
    public interface IInteractionHub
    {
        /// <summary>
        /// True when the hub takes only touches in contact with the screen, not hovering ones.
        /// </summary>
        bool FilterInContact { get; }

        void Down(params Point[] points);

        void Move(params Point[] points);

        void Up(params Point[] points);

        /// <summary>
        /// A touch that went up close to where it went down; Up follows it.
        /// </summary>
        void Tapped(Point point);
    }
}
