/*
 * Lets a user pick files or photos and stores each one as a new item in a comma-separated index
 * list kept in an Imdb. The constructor reads its settings from an XML definition. AttachAsync
 * picks the files and checks their extensions, then either runs AttachInternalAsync directly or
 * passes it as the callback of a confirmation screen built from ConfirmationTemplate.
 * AttachInternalAsync copies each stream into the message under Location, records the path under a
 * newly indexed item prefix, and copies in any values entered on the confirmation screen. It saves
 * all Imdb changes in one call at the end and disposes the picked files whether or not it
 * succeeds.
 */
using FieldForce.Binding;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Model;
using FieldForce.Model.Controls;
using FieldForce.MessageProcessors;
using FieldForce.ViewModels;
using System;
using System.Linq;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Linq;

using DataItem = FieldForce.Model.DataItem;

namespace FieldForce.Managers
{
    public class AttachFilesManager
    {
        public AttachFilesManager(Manager manager, MessageProcessorViewModel messageProcessorViewModel, string configurationPackage, Imdb imdb, string prefix, string label, XElement definition, string itemsDataSource = null, IndexType? indexType = null)
        {
            Manager = manager;
            MessageProcessorViewModel = messageProcessorViewModel;
            ConfigurationPackage = configurationPackage;
            Imdb = imdb;
            Prefix = prefix;
            Label = label;
            // An explicit itemsDataSource argument wins; otherwise the definition's
            // ItemsDataSource attribute is prefixed with prefix.
            ItemsDataSource = itemsDataSource ?? BindableBase.PrefixDataSource(prefix, definition.AttributeValue("ItemsDataSource"));
            DataSource = definition.AttributeValue("DataSource");
            // When the attributes are absent, Location defaults to "Photos", AttachType to Photo
            // and IndexType to Identity; a non-null indexType argument overrides the attribute.
            Location = definition.AttributeValue("Location", "Photos");
            AttachType = definition.AttributeValue("AttachType", AttachType.Photo);
            IndexType = indexType ?? definition.AttributeValue("IndexType", IndexType.Identity);
            // A missing DataItems element gives an empty array, so the per-item DataItems loop in
            // AttachInternalAsync then does nothing.
            DataItems = definition.Element("DataItems")?.Elements().Select(e => new DataItem(e)).ToArray() ?? new DataItem[0];
            ConfirmationTemplate = definition.Element("ConfirmationTemplate");
            // An empty list accepts any extension. Filters are compared with Path.GetExtension,
            // which includes the leading dot, so a filter must read ".pdf" rather than "pdf" to
            // match.
            ExtensionFilters = definition.AttributeValue("ExtensionFilters")?.CsvSplit() ?? new string[0];
        }

        private Manager Manager { get; }
        private MessageProcessorViewModel MessageProcessorViewModel { get; }
        private string ConfigurationPackage { get; }
        public string Prefix { get; }
        public Imdb Imdb { get; }
        public string Label { get; }
        public string ItemsDataSource { get; }
        public IndexType IndexType { get; }
        public string DataSource { get; }
        public string Location { get; }
        public AttachType AttachType { get; }
        public DataItem[] DataItems { get; }
        public XElement ConfirmationTemplate { get; }
        public string[] ExtensionFilters { get; }

        public async Task AttachAsync()
        {
            try
            {
                FileStreamInfo[] files = null;
                switch (AttachType)
                {
                    case AttachType.File:
                        files = await Manager.PickFilesAsync(ExtensionFilters);
                        // One file with a disallowed extension rejects the whole selection: the
                        // alert names that extension and nothing is attached. A name without an
                        // extension yields an empty string, which matches no filter.
                        if (files != null && ExtensionFilters.Any())
                            foreach (var file in files)
                            {
                                var extension = Path.GetExtension(file.Name);
                                if (!ExtensionFilters.Any(f => string.Equals(extension, f, StringComparison.OrdinalIgnoreCase)))
                                {
                                    await Manager.DisplayLocalisedAlertAsync(MessageProcessorViewModel.CurrentLocalisation, "Messages.InvalidExtension", extension);
                                    return;
                                }
                            }
                        break;
                    case AttachType.Photo:
                    case AttachType.DamageCheck:
                        files = await Manager.PickPhotosAsync();
                        break;
                    default:
                        // This exception is caught below, so an unsupported type ends in a log
                        // entry and the generic failure alert.
                        throw new Exception($"Unknown ImportType {AttachType}");
                }

                // A null or empty pick, such as a cancelled picker, ends quietly.
                if (files == null || !files.Any())
                    return;

                if (ConfirmationTemplate != null)
                {
                    // importImdb holds the values entered on the confirmation controls and is
                    // passed to AttachInternalAsync, so they can be copied into every new item.
                    var importImdb = new Imdb(MessageProcessorViewModel, Imdb);
                    var controls = await Control.LoadControlsAsync(
                        await MessageProcessor.LoadMessageProcessorAsync(MessageProcessorViewModel, ConfirmationTemplate, Prefix, ConfigurationPackage, Imdb),
                        importImdb, ConfirmationTemplate.Elements(), Prefix);
                    // The attach is not run here; it is handed over as the confirmation callback
                    // together with the picked files.
                    await MessageProcessorViewModel.NavigateConfirmationAsync(Label, controls, () => AttachInternalAsync(files, importImdb));
                }
                else
                    await AttachInternalAsync(files);
            }
            catch (TaskCanceledException)
            {
                // Do nothing
            }
            catch (Exception ex)
            {
                // Cancellation via TaskCanceledException is ignored silently; every other failure
                // is logged and shown as a generic alert.
                Manager.Log(ex);
                await Manager.DisplayLocalisedAlertAsync(MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToLoadFile");
            }
        }

        private async Task AttachInternalAsync(FileStreamInfo[] files, Imdb importImdb = null)
        {
            try
            {
                // The busy token supplies the cancellation token and the progress bar, whose total
                // is the number of files.
                using (var busyToken = Manager.BeginBusy(true))
                {
                    try
                    {
                        busyToken.CancellationToken.ThrowIfCancellationRequested();
                        busyToken.BeginProgress(files.Length);

                        // All writes go to this temporary Imdb and reach storage only through
                        // SaveChanges after the loop. An exception or cancellation part way skips
                        // the save, although files already copied stay written to the message.
                        var temporaryImdb = new Imdb(MessageProcessorViewModel, Imdb);
                        var itemList = temporaryImdb[ItemsDataSource + ".ListItems"];
                        var items = itemList.CsvSplit().ToList();

                        foreach (var file in files)
                        {
                            // Each index is added to items before the next call, so the next
                            // GetNextIndex sees it in the list.
                            var index = items.GetNextIndex(IndexType);
                            items.Add(index);

                            // For example, ItemsDataSource "Job.Photos" and index "3" give the
                            // item prefix "Job.Photos.3.".
                            var prefix = ItemsDataSource + "." + index + ".";
                            var prefixedDataSource = BindableBase.PrefixDataSource(prefix, DataSource);
                            // A GUID keeps names unique across files and runs; a photo is kept as
                            // ".jpg", a file with its own extension so that it opens as what it is.
                            var filename = $"{DataSource}.{Guid.NewGuid()}{(AttachType == AttachType.File ? Path.GetExtension(file.Name) : ".jpg")}";
                            // With Location "Photos" and DataSource "Photo", a photo lands at
                            // "Photos\Photo.<guid>.jpg". The file name uses the unprefixed
                            // DataSource.
                            var localPath = Location + "\\" + filename;
                            using (var stream = Manager.OpenMessageWriteStream(MessageProcessorViewModel.Message, localPath, true))
                                await file.Stream.CopyToAsync(stream, 4096, busyToken.CancellationToken);

                            string attachedData;
                            switch (AttachType)
                            {
                                case AttachType.File:
                                case AttachType.Photo:
                                    attachedData = localPath;
                                    break;
                                // A damage check stores the XML of a DamageCheckData that wraps
                                // the path, not the bare path.
                                case AttachType.DamageCheck:
                                    var damageCheckData = new DamageCheckData
                                    {
                                        Filename = localPath
                                    };
                                    attachedData = damageCheckData.ToXml();
                                    break;
                                default:
                                    throw new Exception($"Unknown AttachType {AttachType}");
                            }

                            temporaryImdb[prefixedDataSource] = attachedData;
                            temporaryImdb[prefixedDataSource + ".OriginalFilename"] = file.Name;
                            // Confirmation values whose key starts with Prefix are re-keyed under
                            // the item prefix. For example, with Prefix "Form.", the key
                            // "Form.Note" is stored as "Note" prefixed with "Job.Photos.3.".
                            if (importImdb != null)
                                foreach (var key in importImdb.Keys)
                                    if (key.StartsWith(Prefix))
                                        temporaryImdb[BindableBase.PrefixDataSource(prefix, key.SubstringAfter(Prefix))] = importImdb[key];

                            foreach (var item in DataItems)
                                item.SetIn(temporaryImdb, prefix);

                            // Cancellation is checked after each file's data is set and before its
                            // progress step.
                            busyToken.CancellationToken.ThrowIfCancellationRequested();
                            busyToken.IncrementProgress();
                        }

                        // The grown index list is written back as one comma-joined string just
                        // before the single save.
                        temporaryImdb[ItemsDataSource + ".ListItems"] = string.Join(",", items);
                        temporaryImdb.SaveChanges();
                    }
                    finally
                    {
                        // Each dispose is wrapped on its own, so a failing dispose neither stops
                        // the rest nor replaces an exception already in flight.
                        foreach (var file in files)
                            try { file.Dispose(); }
                            catch { /* Ignore */ }
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // Do nothing
            }
            catch (Exception ex)
            {
                // OperationCanceledException, which also covers TaskCanceledException, is
                // swallowed above. Any other failure, including a failed save, is logged and
                // alerted.
                Manager.Log(ex);
                await Manager.DisplayLocalisedAlertAsync(MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToLoadFile");
            }
        }
    }
}
