/*
 * Shows an action sheet of configured options on the main thread and stores the picked option in
 * the Imdb under the prefixed DataSource. Initialise reads the title, target key and
 * comma-separated options once, and ExecuteAsync starts the sheet without waiting for the user's
 * choice.
 */
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;
using System;
using System.Threading.Tasks;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class OpenActionSheet : ScriptAction
    {
        public override void Initialise()
        {
            Title = Definition.AttributeValue("Title");
            DataSource = Definition.AttributeValue("DataSource");
            // A missing Options attribute becomes an empty array, so the sheet is never given null
            // options.
            Options = Definition.AttributeValue("Options")?.CsvSplit(System.StringSplitOptions.RemoveEmptyEntries) ?? new string[0];
        }

        private string Title { get; set; }

        private string DataSource { get; set; }

        private string[] Options { get; set; }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            try
            {
                // The task is discarded rather than awaited, so ExecuteAsync returns Empty before
                // the user picks and the Imdb value is set later.
                _ = Task.Run(async () =>
                {
                    await MessageProcessorViewModel.Manager.BeginInvokeOnMainThreadAsync(async () =>
                    {
                        string result = await MessageProcessorViewModel.Manager.DisplayActionSheetAsync(MessageProcessorViewModel.CurrentLocalisation, Title, "Messages.Cancel", Options);
                        // "Messages.Cancel" is passed as the cancel text and compared with the
                        // returned value, so cancelling leaves any existing value at the key
                        // unchanged.
                        if (result != "Messages.Cancel")
                        {
                            imdb[BindableBase.PrefixDataSource(prefix, DataSource)] = result;
                        }
                    });
                });
            }
            catch (Exception ex)
            {
                MessageProcessorViewModel.Manager.Log(ex,$"Failed to open action sheet");
                return [MessageProcessorViewModel.CurrentLocalisation.FetchValue("Messages.FailedToOpenItem")];
            }

            return Empty;
        }
    }
}
