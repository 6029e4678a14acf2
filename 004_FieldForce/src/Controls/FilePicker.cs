/*
 * Lets the user pick one file, optionally limited to a set of extensions. The chosen file is
 * copied into the current message's storage under Location. Its relative name is then stored in
 * Value, which is bound to the DataSource path. ClearFileAsync asks for confirmation and then
 * resets Value to null. Both actions run through debounced commands, and failures are logged and
 * reported with localised alerts.
 */
using System;
using System.Windows.Input;
using FieldForce.Core;
using System.Linq.Expressions;
using FieldForce.Model;
using System.Threading.Tasks;
using static FieldForce.Core.Extensions;
using System.Linq;
using System.IO;

namespace FieldForce.Controls
{
    [Expose(typeof(Control))]
    public class FilePicker : Control
    {
        string _label, _value;


        public FilePicker(Manager manager) : base(manager)
        {
            PickFileCommand = new DebounceRelayCommand(PickFileAsync);
            ClearFileCommand = new DebounceRelayCommand(ClearFileAsync);
        }


        protected override void Initialise()
        {
            // When LocalisationId is absent, the raw DataSource attribute is used as the
            // localisation key, before any prefix is added.
            CreateLocalisationBinding(() => Label, AttributeValue(Definition, "LocalisationId", AttributeValue(Definition, nameof(DataSource))), AttributeValue(Definition, "Label"));
            DataSource = PrefixDataSource(AttributeValue(Definition, nameof(DataSource)));
            Location = AttributeValue(Definition, nameof(Location), "Files");
            // With no ExtensionFilters attribute this is an empty array, which disables the
            // extension check in PickFileAsync.
            ExtensionFilters = AttributeValue(Definition, nameof(ExtensionFilters))?.CsvSplit() ?? new string[0];
            // This must follow the DataSource assignment, because the binding path is read from
            // that property.
            CreateBinding(() => Value, DataSource);
        }


        public string DataSource { get; set; }


        public string Location { get; set; }


        public string Label
        {
            get => _label;
            set => SetProperty(ref _label, value);
        }


        public string Value
        {
            get => _value;
            set
            {
                // HasValue is raised on every set, so any UI bound to it follows Value, including
                // when Value is cleared to null.
                SetProperty(ref _value, value);
                RaisePropertyChanged(() => HasValue);
            }
        }


        public string[] ExtensionFilters { get; set; }


        public bool HasValue => Value.HasContent();


        public ICommand PickFileCommand { get; }


        public ICommand ClearFileCommand { get; }


        async Task PickFileAsync()
        {
            try
            {
                // The using block disposes the picked file data on every exit, including early
                // returns and exceptions.
                using (var fileData = await Manager.PickFileAsync(ExtensionFilters))
                {
                    if (fileData == null)
                        return;
                    // Path.GetExtension keeps the leading dot, so filters must carry it.
                    // "photo.JPG" gives ".JPG", which matches ".jpg" case-insensitively but not
                    // "jpg".
                    if(ExtensionFilters.Any())
                    {
                        var extension = Path.GetExtension(fileData.Name);
                        if (ExtensionFilters.Any(f => string.Equals(extension, f, StringComparison.InvariantCultureIgnoreCase)) == false)
                        {
                            await Manager.DisplayLocalisedAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.InvalidExtension", extension);
                            return;
                        }
                    }
                    // Location "Files" and name "a.pdf" give "Files/a.pdf", with a forward slash.
                    var filename = $"{Location}/{fileData.Name}";
                    using (var fileStream = Manager.OpenMessageWriteStream(MessageProcessor.MessageProcessorViewModel.Message, filename, true))
                    {
                        await fileData.Stream.CopyToAsync(fileStream);
                    }
                    // Value changes only after the copy finishes, so a failed copy leaves the
                    // previous Value in place.
                    Value = filename;
                }
            }
            catch (Exception e)
            {
                Manager.Log(e, "Failed to load file");
                await Manager.DisplayLocalisedAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToLoadFile");
            }
        }


        async Task ClearFileAsync()
        {
            // The current Value is passed into the confirmation message; answering No leaves it
            // unchanged.
            if (await Manager.DisplayLocalisedQueryAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.FilePickerRemove", "Messages.Yes", "Messages.No", Value))
            {
                Value = null;
            }
        }
    }
}
