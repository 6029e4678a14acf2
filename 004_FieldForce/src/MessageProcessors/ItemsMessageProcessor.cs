using System.Threading.Tasks;
using FieldForce.ViewModels;

namespace FieldForce.MessageProcessors
{
    /// <summary>
    /// A list of the job's values as a whole: the items of an Items definition (see
    /// <see cref="ItemList"/>) that pass its filters, as they were when it was opened.
    /// </summary>
    public class ItemsMessageProcessor : MessageProcessor
    {
        public ItemsMessageProcessor(MessageProcessorViewModel messageProcessorViewModel)
            : base(messageProcessorViewModel)
        {
        }

        public ItemList Items { get; private set; }

        protected override Task InitialiseAsync(bool suppressSpacer)
        {
            Items = new ItemList(Imdb, Prefix, Definition);
            return Task.CompletedTask;
        }
    }
}
