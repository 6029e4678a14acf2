namespace FieldForce.Model
{
    /// <summary>
    /// What a Workflow action does with the workflow's result: DataSet writes its result data into
    /// the job under ResultPrefix; Action only runs it.
    /// </summary>
    public enum WorkflowType
    {
        DataSet,
        Action
    }
}
