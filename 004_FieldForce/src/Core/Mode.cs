namespace FieldForce.Core
{
    /// <summary>
    /// How a PasswordProtectionAttribute's password follows from its salt: Fixed always gives the
    /// same one, Daily a new one each UTC day.
    /// </summary>
    public enum Mode
    {
        Fixed,
        Daily
    }
}
