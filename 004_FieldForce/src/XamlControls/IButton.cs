namespace FieldForce.XamlControls
{
    /// <summary>
    /// A view that takes touches from the platform's ContentButtonEffect.
    /// </summary>
    public interface IButton
    {
        void Down();

        void Up();

        void Tapped();
    }
}
