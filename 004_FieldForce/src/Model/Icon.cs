/*
 * Holds an icon's path together with its width and height as floats, with no logic.
 */
namespace FieldForce.Model
{
    public class Icon
    {
        public string Path { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }
}
