namespace FieldForce.Model
{
    /// <summary>
    /// What a FilesPicker attaches: picked files, picked photos, or photos kept as the picture of
    /// a damage check.
    /// </summary>
    public enum AttachType
    {
        File,
        Photo,
        DamageCheck
    }
}
