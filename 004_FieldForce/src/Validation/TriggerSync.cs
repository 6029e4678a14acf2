/*
 * Asks the Manager resolved from the Container to start a sync, then returns EmptyTask.
 */
using System.Threading.Tasks;
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class TriggerSync : ScriptAction
    {
        public override Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            Container.Resolve<Manager>().TriggerSync();
            return EmptyTask;
        }

        /// <summary>
        /// This action reads no attributes from its definition.
        /// </summary>
        public override void Initialise()
        { }
    }
}
