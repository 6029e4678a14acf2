/*
 * Reads a value through a Source built from the action's definition, hashes it with Md5.GetHash
 * and returns the hash as one lowercase hexadecimal string.
 */
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;
using System.Linq;
using System.Threading.Tasks;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class GenerateMd5 : ScriptAction
    {
        public override void Initialise()
        {
            this.Source = new Source(this.MessageProcessorViewModel, this.Definition);
        }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            var hash = Md5.GetHash(await this.Source.GetValueAsync(imdb, prefix));
            // "x2" turns each value into two lowercase hex digits with a leading zero, so 10
            // becomes "0a" and the parts join with no separator.
            var hashValue = string.Join(string.Empty, hash.Select(b => b.ToString("x2")));
            return new[] { hashValue };
        }

        private Source Source { get; set; }
    }
}
