/*
 * A row height paired with the Unit it is measured in.
 */
namespace FieldForce.Model.Header
{
    public class HeaderRowDefinition
    {
        public int Height { get; set; }

        public Unit Unit { get; set; }
    }
}
