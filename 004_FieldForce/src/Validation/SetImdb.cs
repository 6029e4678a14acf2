/*
 * Copies a value into the store: the Source is evaluated under a source prefix and written to
 * DataSource under a target prefix. Each prefix attribute, when given, is passed through
 * imdb.Merge with the current prefix. Otherwise the current prefix is used, so with neither
 * attribute the read and the write share one base.
 */
using System;
using System.Threading.Tasks;
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class SetImdb : ScriptAction
    {
        public override void Initialise()
        {
            DataSource = Definition.AttributeValue("DataSource");
            Source = new Source(MessageProcessorViewModel, Definition);
            SourcePrefix = Definition.AttributeValue("SourcePrefix");
            TargetPrefix = Definition.AttributeValue("TargetPrefix");
        }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            var sourcePrefix = !string.IsNullOrEmpty(SourcePrefix) ? imdb.Merge(prefix, SourcePrefix) : prefix;
            var targetPrefix = !string.IsNullOrEmpty(TargetPrefix) ? imdb.Merge(prefix, TargetPrefix) : prefix;

            var dataSource = BindableBase.PrefixDataSource(targetPrefix, DataSource);
            var value = await Source.GetValueAsync(imdb, sourcePrefix);
            // Whatever the source yields, null included, is assigned to the key.
            imdb[dataSource] = value;

            return new string[0];
        }

        string DataSource { get; set; }

        Source Source { get; set; }

        string SourcePrefix { get; set; }

        string TargetPrefix { get; set; }

    }
}
