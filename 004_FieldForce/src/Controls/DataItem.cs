using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// A value the form puts into the job, with no row of its own: when the form opens, DataSource
    /// gets Value, its {fields} merged unless Merge="false", as the DataItems of form actions and
    /// messages do; with OnlyIfEmpty="true" only when DataSource has no value yet.
    /// </summary>
    [Expose(typeof(Control))]
    public class DataItem : Control
    {
        public DataItem(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            new Model.DataItem(Definition).SetIn(Imdb, Prefix);
        }
    }
}
