namespace FieldForce.Model
{
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Centre = Center,
        Right,
        Stretch
    }
}
