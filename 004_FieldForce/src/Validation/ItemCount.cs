/*
 * Reads a comma-separated value from a prefixed data source and returns the number of entries
 * CsvSplit finds, as one string. A missing value is counted as an empty string.
 */
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;
using System.Threading.Tasks;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class ItemCount : ScriptAction
    {
        private string DataSource { get; set; }

        public override void Initialise()
        {
            this.DataSource = this.Definition.AttributeValue("DataSource");
        }

        public override Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            var items = imdb[BindableBase.PrefixDataSource(prefix, this.DataSource)] ?? string.Empty;
            return Task.FromResult(new string[] { items.CsvSplit().Length.ToString() });
        }
    }
}
