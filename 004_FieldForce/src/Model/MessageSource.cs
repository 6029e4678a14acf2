namespace FieldForce.Model
{
    /// <summary>
    /// Where a message came from: the server, this device, or a draft kept on this device.
    /// </summary>
    public enum MessageSource
    {
        Message,
        Local,
        Draft
    }
}
