/*
 * Copies field values from another stored message into the current message's data store. The
 * source is found by a merged Id expression or, failing that, a merged ThreadId expression, and it
 * is then reloaded. A separate store is built from the source's fields by include patterns, pruned
 * by exclude patterns and topped up with configured data items. Folders may be copied, the merged
 * store is applied on the main thread, and the source is deleted last if asked. Any exception is
 * logged and reported as one generic message.
 */
using FieldForce.Core;
using FieldForce.Model;
using System;
using System.Threading.Tasks;
using System.Linq;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class InjectMessage : ScriptAction
    {
        public InjectMessage(Manager manager)
        {
            this.Manager = manager;
        }

        private Manager Manager { get; }

        private string Id { get; set; }

        private string ThreadId { get; set; }

        private bool CopyFiles { get; set; }

        private bool DeleteMessage { get; set; }

        private string IncludeFields { get; set; }

        private string ExcludeFields { get; set; }

        private DataItem[] DataItems { get; set; }

        public override void Initialise()
        {
            this.Id = this.Definition.AttributeValue("Id");
            this.ThreadId = this.Definition.AttributeValue("ThreadId");
            this.DeleteMessage = this.Definition.AttributeValue("DeleteMessage", false);
            this.CopyFiles = this.Definition.AttributeValue("CopyFiles", true);
            // A missing or empty IncludeFields becomes "*", so by default every field outside
            // "Message." is copied.
            this.IncludeFields = this.Definition.AttributeValue("IncludeFields").IfNullOrEmpty("*");
            this.ExcludeFields = this.Definition.AttributeValue("ExcludeFields");
            // Without a DataItems element this is an empty array, so the later loop needs no null
            // check.
            this.DataItems = this.Definition.Element("DataItems")?.Elements("DataItem").ToArray(e => new DataItem(e)) ?? new DataItem[] { };
        }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            try
            {
                Message message = null;

                // Id takes precedence. ThreadId is tried only when the merged Id does not parse as
                // a Guid, and the first match in Manager.Messages wins.
                if (Guid.TryParse(imdb.Merge(prefix, this.Id), out Guid id))
                {
                    message = this.Manager.Messages.FirstOrDefault(m => m.Id == id);
                }
                else if (Guid.TryParse(imdb.Merge(prefix, this.ThreadId), out Guid threadId))
                {
                    message = this.Manager.Messages.FirstOrDefault(m => m.ThreadId == threadId);
                }

                if (message == null)
                {
                    return new[] { "Message could not be located" };
                }

                if (message.Id == this.MessageProcessorViewModel.Message.Id)
                {
                    return new[] { "Cannot merge from self" };
                }

                // The list entry is swapped for the loaded message, whose Imdb supplies every
                // value read below.
                message = this.Manager.LoadMessage(message.Id);

                Imdb mergeImdb = new Imdb();

                // "*" takes every field, and "Site.*" takes keys starting with "Site.". A plain
                // name copies just that key. No pattern ever copies a key starting with
                // "Message.".
                foreach (var includeField in this.IncludeFields.CsvSplit())
                {
                    if (includeField == "*")
                    {
                        var mergeFields = message.Imdb.Where(k => !k.Key.StartsWith("Message."));
                        mergeImdb.SetMany(mergeFields);
                    }
                    else if (includeField.EndsWith("*"))
                    {
                        var mergeFields = message.Imdb.Where(k => !k.Key.StartsWith("Message.") && k.Key.StartsWith(includeField.TrimEnd('*')));
                        mergeImdb.SetMany(mergeFields);
                    }
                    else if (!includeField.StartsWith("Message."))
                    {
                        mergeImdb[includeField] = message.Imdb[includeField];
                    }
                }

                // Exclusions run after inclusions. Including "Site.*" and excluding "Site.Notes"
                // keeps every other "Site." field. A trailing "*" removes each key GetKeys returns
                // for that prefix.
                foreach (var excludeField in this.ExcludeFields.CsvSplit())
                {
                    if (excludeField.EndsWith("*"))
                    {
                        foreach (var key in mergeImdb.GetKeys(excludeField.TrimEnd('*')))
                        {
                            mergeImdb.Remove(key);
                        }
                    }
                    else
                    {
                        mergeImdb.Remove(excludeField);
                    }
                }

                foreach (var dataItem in this.DataItems)
                {
                    // With OnlyIfEmpty, an item only fills a gap and keeps any value already
                    // brought over from the source. Otherwise it overwrites.
                    if (!dataItem.OnlyIfEmpty || string.IsNullOrEmpty(mergeImdb[dataItem.DataSource]))
                    {
                        string value = dataItem.Value;
                        if (dataItem.Merge)
                        {
                            // With Merge set, the value is an expression resolved against the
                            // source message's store, not the current one.
                            value = message.Imdb.Merge(prefix, dataItem.Value);
                        }
                        mergeImdb[dataItem.DataSource] = value;
                    }
                }

                if (this.CopyFiles)
                {
                    this.Manager.CopyMessageFolders(message, this.MessageProcessorViewModel.Message);
                }

                // The live store changes only here, on the main thread, after any files are
                // copied.
                await this.Manager.BeginInvokeOnMainThreadAsync(() => { return imdb.SetMany(mergeImdb); });

                // Deletion comes last, so the source is removed only after its values have been
                // applied.
                if (this.DeleteMessage)
                {
                    this.Manager.DeleteMessage(message.Id);
                }

                return new string[] { };
            }
            catch (Exception ex)
            {
                this.Manager.Log(ex);

                return new[] { "Failed to inject message" };
            }
        }
    }
}
