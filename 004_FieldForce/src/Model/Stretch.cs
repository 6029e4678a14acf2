namespace FieldForce.Model
{
    /// <summary>
    /// How a picture is fitted into its box: at its own size, stretched to the box, scaled
    /// uniformly to fit inside it, or scaled uniformly to cover it (cropped).
    /// </summary>
    public enum Stretch
    {
        None,
        Fill,
        Uniform,
        UniformToFill
    }
}
