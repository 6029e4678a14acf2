using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// A thin line across the form, in the colour of its Background attribute.
    /// </summary>
    [Expose(typeof(Control))]
    public class LineBreak : Control
    {
        public LineBreak(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            Background = Definition.AttributeValue("Background");
        }

        /// <summary>
        /// The line's colour as written in the definition (a name or #hex, read by
        /// ColorConverter); none gives the default colour.
        /// </summary>
        public string Background { get; private set; }
    }
}
