namespace FieldForce.Model.Transfers
{
    public enum DownloadType
    {
        Message,
        ConfigurationPackage
    }
}
