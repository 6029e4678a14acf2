namespace FieldForce.Model.Web
{
    /// <summary>
    /// Where a web page is shown: in a job (a web view control or a WebServer page) or as the
    /// message manager.
    /// </summary>
    public enum WebViewHost
    {
        MessageProcessor,
        MessageManager
    }
}
