namespace FieldForce.Model
{
    public enum VerticalAlignment
    {
        Top,
        Center,
        Centre = Center,
        Bottom,
        Stretch
    }
}
