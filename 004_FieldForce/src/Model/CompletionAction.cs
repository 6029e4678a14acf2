namespace FieldForce.Model
{
    /// <summary>
    /// What a form action does with the job once its messages are sent: close it (it is done
    /// with and goes from the device) or save it and keep it open.
    /// </summary>
    public enum CompletionAction
    {
        CloseJob,
        Save
    }
}
