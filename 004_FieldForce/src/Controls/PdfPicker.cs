/*
 * Lets the user pick a PDF, copies it into the current message's storage under Location, stores
 * that path through Value, and imports the PDF's items into a new Imdb that is then saved.
 * Initialise reads attributes, prefixing DataSource and ItemsDataSource, and binds Value to
 * DataSource. PickFileAsync runs inside a busy token whose cancellation token drives both the copy
 * and the import. Cancellation ends quietly; any other failure is logged and shown as a localised
 * alert.
 */
using FieldForce.Core;
using FieldForce.Managers;
using FieldForce.Model;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;

namespace FieldForce.Controls
{
    [Expose(typeof(Control))]
    public class PdfPicker : Control
    {
        public PdfPicker(Manager manager) : base(manager) 
        {
            PickFileCommand = new DebounceRelayCommand(PickFileAsync);
        }

        protected override void Initialise()
        {
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId"), Definition.AttributeValue("Label"));
            Icon = Definition.AttributeValue("Icon");
            DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));
            // Defaults to "Photos" when absent; it becomes the folder part of the stored path.
            Location = Definition.AttributeValue("Location", "Photos");
            ItemsDataSource = PrefixDataSource(Definition.AttributeValue("ItemsDataSource"));
            ItemsFieldDataSource = Definition.AttributeValue("ItemsFieldDataSource");
            // Defaults to Identity and is only passed through to ImportPdfAsync.
            IndexType = Definition.AttributeValue("IndexType", IndexType.Identity);
            // Binding Value to the prefixed DataSource means the later assignment of the stored
            // path writes into that data source.
            CreateBinding(() => Value, DataSource);
        }

        public ICommand PickFileCommand { get; }

        private async Task PickFileAsync()
        {
            try
            {
                // The busy token is disposed on every exit from this block, including the early
                // return when no file was picked.
                using (BusyToken busyToken = Manager.BeginBusy(false))
                {
                    using (FileStreamInfo file = await Manager.PickFileAsync(".pdf"))
                    {
                        // If they cancled then do nothing
                        if (file == null)
                        {
                            return;
                        }

                        // Create an IMDB to load import into
                        Imdb importImdb = new Imdb(MessageProcessor.MessageProcessorViewModel, Imdb, false);
                        
                        // Export to our local storage
                        String localPath = Location + "\\" + file.Name;
                        // The target is Location, a backslash and the picked name, so "Photos" and
                        // "report.pdf" give "Photos\report.pdf". The stream is closed before Value
                        // is set and before the import reads the stored file.
                        using (Stream stream = Manager.OpenMessageWriteStream(MessageProcessor.MessageProcessorViewModel.Message, localPath))
                        {
                            // Copy the file
                            await file.Stream.CopyToAsync(stream, 4096, busyToken.CancellationToken);
                        }

                        // Update our data source
                        Value = localPath;

                        // Import the PDF
                        await ItemsManager.ImportPdfAsync(Manager, MessageProcessor.MessageProcessorViewModel.Message, importImdb, DataSource, ItemsDataSource, ItemsFieldDataSource, IndexType, Location, busyToken);

                        // Save the changes
                        importImdb.SaveChanges();
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // Do nothing
            }
            catch (Exception e)
            {
                // Cancellation was caught above, so only other failures reach here. If the import
                // throws, Value already holds the new path but importImdb.SaveChanges is skipped.
                Manager.Log(e);
                await Manager.DisplayLocalisedAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToLoadFile");
            }
        }

        public string DataSource { get; set; }

        public String Location { get; set; }

        public String ItemsDataSource { get; set; }

        public String ItemsFieldDataSource { get; set; }

        public IndexType IndexType { get; set; }

        public String Icon { get; set; }

        private string _label;
        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                SetProperty(ref _label, value);
            }
        }

        private String _value;
        /// <summary>
        /// Holds the stored file path, written back to DataSource through the binding made in
        /// Initialise.
        /// </summary>
        public String Value
        {
            get
            {
                return _value;
            }
            set
            {
                SetProperty(ref _value, value);
            }
        }
    }
}
