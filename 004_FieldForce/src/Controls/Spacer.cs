using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// Empty space between the rows of a form, Height units high (20 by default).
    /// </summary>
    [Expose(typeof(Control))]
    public class Spacer : Control
    {
        public Spacer(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            Height = Definition.AttributeValue("Height", 20d);
        }

        public double Height { get; private set; }
    }
}
