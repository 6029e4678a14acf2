/*
 * Composes and sends a new message on the current thread. Its data is built in layers: every key
 * when SendAll is set, then keys under a relative prefix re-keyed through SubstringAfter, then the
 * DataItems. Later layers replace earlier ones for the same key. The new message gets a fresh id,
 * the current user as sender and a resolved configuration package. The action reports no messages.
 */
using FieldForce.Core;
using FieldForce.Model;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class SendMessage : ScriptAction
    {
        public override void Initialise()
        {
            To = Definition.AttributeValue("To");
            Form = Definition.AttributeValue("Form");
            ConfigurationPackage = Definition.AttributeValue("ConfigurationPackage");
            Prefix = Definition.AttributeValue("Prefix");
            SendAll = Definition.AttributeValue("SendAll", true);
            DataItems = Definition.Element("DataItems")?.Elements("DataItem").Select(d => new DataItem(d)).ToArray() ?? new DataItem[0];
        }

        public override Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            var id = System.Guid.NewGuid();
            var values = new Dictionary<string, string>();

            // To, Form and Prefix are merged with an empty prefix, not the one passed to
            // ExecuteAsync. An empty recipient falls back to the sender of the message being
            // processed.
            var owner = imdb.Merge(string.Empty, To).IfNullOrEmpty(MessageProcessorViewModel.Message.Sender);
            var form = imdb.Merge(string.Empty, Form);
            var relativePrefix = imdb.Merge(string.Empty, Prefix);

            // The configured package name is resolved by the manager together with the current
            // message's package.
            var configurationPackage = MessageProcessorViewModel.Manager.ResolveConfigurationPackageVersion(ConfigurationPackage, MessageProcessorViewModel.Message.ConfigurationPackage);

            // SendAll defaults to true when the attribute is absent.
            if (SendAll)
            {
                foreach (var item in imdb.GetKeys())
                    values[item] = imdb[item];
            }

            // These writes come after SendAll's, so a re-keyed entry replaces any key of the same
            // name already copied.
            if (relativePrefix.HasContent())
            {
                foreach (var item in imdb.GetKeys(relativePrefix))
                    values[item.SubstringAfter(relativePrefix)] = imdb[item];
            }

            foreach (var item in DataItems)
            {
                // An OnlyIfEmpty item is written only when its key is missing or still empty, and
                // other items always overwrite. Only items marked Merge are passed through
                // imdb.Merge, and those use the execution prefix.
                if (!item.OnlyIfEmpty || !values.TryGetValue(item.DataSource, out var existing) || string.IsNullOrEmpty(existing))
                {
                    var value = item.Value;
                    if (item.Merge)
                        value = imdb.Merge(prefix, item.Value);

                    values[item.DataSource] = value;
                }
            }

            var message = new Message() { Id = id, ThreadId = MessageProcessorViewModel.Message.ThreadId, Form = form, Imdb = new Imdb(values), Owner = owner, Sender = MessageProcessorViewModel.Manager.User.Username, ConfigurationPackage = configurationPackage };
            MessageProcessorViewModel.Manager.SendMessage(message);
            return EmptyTask;
        }

        /// <summary>
        /// This is the text that should be Merged
        /// </summary>
        public string To { get; set; }

        public string Form { get; set; }

        public string ConfigurationPackage { get; set; }

        public string Prefix { get; set; }

        public bool SendAll { get; set; }

        public DataItem[] DataItems { get; set; }
    }
}
