/*
 * A column width paired with the Unit it is measured in.
 */
namespace FieldForce.Model.Header
{
    public class HeaderColumnDefinition
    {
        public int Width { get; set; }

        public Unit Unit { get; set; }
    }
}
