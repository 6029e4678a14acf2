/*
 * Refreshes the view model's image builder whose DataSource matches this action's DataSource
 * attribute.
 */
using System.Linq;
using System.Threading.Tasks;
using FieldForce.Core;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class UpdateImageBuilder : ScriptAction
    {
        public string DataSource { get; set; }

        public override void Initialise()
        {
            this.DataSource = Definition.AttributeValue("DataSource");
        }

        public override async Task<string[]> ExecuteAsync(Model.Imdb imdb, string prefix)
        {
            // The first builder whose DataSource equals the attribute exactly, case included, is
            // used.
            var imageBuilder = this.MessageProcessorViewModel.ImageBuilders.FirstOrDefault(b => string.Equals(b.DataSource, this.DataSource));
            if (imageBuilder != null)
            {
                await MessageProcessorViewModel.UpdateImageBuilderAsync(imageBuilder, imdb, prefix);
                return Empty;
            }

            // The missing data source is reported as a message, which callers such as Switch treat
            // as a failure.
            return new[] { "ImageBuilder " + this.DataSource + " not found" };
        }
    }
}
