/*
 * Supplies a configured value either from a nested script action or from an attribute. The
 * single-argument constructor takes the element's own first child and the "Value" attribute. The
 * value is computed on each call to GetValueAsync, so it reflects the store as it is then.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using FieldForce.Core;
using FieldForce.Model;
using FieldForce.ViewModels;

namespace FieldForce.Validation
{
    public class Source
    {
        public Source(MessageProcessorViewModel messageProcessorViewModel, XElement configuration) : this(messageProcessorViewModel, configuration, configuration.Elements().FirstOrDefault(), "Value")
        {
        }

        /// <summary>
        /// The source named sourceName: the first action inside the child element of that name, or
        /// else the merged attribute of that name.
        /// </summary>
        public Source(MessageProcessorViewModel messageProcessorViewModel, XElement configuration, string sourceName) : this(messageProcessorViewModel, configuration, configuration.Element(sourceName)?.Elements().FirstOrDefault(), sourceName)
        {
        }

        /// <summary>
        /// Only one of ScriptAction and Value is set. If the child element names no action the
        /// container resolves, both stay null.
        /// </summary>
        Source(MessageProcessorViewModel messageProcessorViewModel, XElement configuration, XElement childConfiguration, string sourceName)
        {
            if (childConfiguration != null)
                ScriptAction = ScriptAction.LoadScriptAction(messageProcessorViewModel, childConfiguration);
            else
                Value = configuration.AttributeValue(sourceName);
        }

        /// <summary>
        /// A nested action supplies its first result, or null when it returns none, as actions that
        /// persist their value do. Otherwise the attribute text is merged with the prefix on each
        /// call.
        /// </summary>
        public async Task<string> GetValueAsync(Imdb imdb, string prefix) =>
            ScriptAction != null ? (await ScriptAction.ExecuteAsync(imdb, prefix)).FirstOrDefault() :
                        imdb.Merge(prefix, Value);

        ScriptAction ScriptAction { get; }

        string Value { get; }
    }
}
