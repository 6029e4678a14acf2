using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Core;
using FieldForce.Model;

namespace FieldForce.Controls
{
    /// <summary>
    /// A video kept with the job: picked like a file (AttachVideoCommand) or recorded with the
    /// camera (TakeVideoCommand), stored plain under Location as "{DataSource}{extension}" so that
    /// it plays in place, its path bound to DataSource; ViewVideoCommand plays it by launching it,
    /// DeleteVideoCommand removes it. DisableSelectVideo and DisableTakeVideo hide the ways of
    /// getting one; ExtensionFilters (comma-separated, with the dot) are the files taken as videos.
    /// </summary>
    [Expose(typeof(Control))]
    public class Video : Control
    {
        string _value;

        public Video(Manager manager) : base(manager)
        {
            AttachVideoCommand = new DebounceRelayCommand(AttachVideoAsync);
            TakeVideoCommand = new DebounceRelayCommand(TakeVideoAsync);
            ViewVideoCommand = new DebounceRelayCommand(ViewVideoAsync);
            DeleteVideoCommand = new DebounceRelayCommand(DeleteVideoAsync);
        }

        protected override void Initialise()
        {
            DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId", Definition.AttributeValue("DataSource")), Definition.AttributeValue("Label"));
            Location = Definition.AttributeValue("Location", "Videos");
            ExtensionFilters = Definition.AttributeValue("ExtensionFilters", ".mp4,.mov,.3gp,.webm,.mkv,.avi").CsvSplit(StringSplitOptions.RemoveEmptyEntries);
            DisableSelectVideo = Definition.AttributeValue("DisableSelectVideo", false);
            DisableTakeVideo = Definition.AttributeValue("DisableTakeVideo", false);
            CreateBinding(() => Value, DataSource);
        }

        public string DataSource { get; private set; }

        public string Location { get; private set; }

        public string[] ExtensionFilters { get; private set; }

        public bool DisableSelectVideo { get; private set; }

        public bool DisableTakeVideo { get; private set; }

        /// <summary>
        /// The stored video's path in the job's folder; null when there is none.
        /// </summary>
        public string Value
        {
            get => _value;
            set
            {
                SetProperty(ref _value, value);
                RaisePropertyChanged(() => HasVideo);
            }
        }

        public bool HasVideo => Value.HasContent();

        public ICommand AttachVideoCommand { get; }

        public ICommand TakeVideoCommand { get; }

        public ICommand ViewVideoCommand { get; }

        public ICommand DeleteVideoCommand { get; }

        Message Message => MessageProcessor.MessageProcessorViewModel.Message;

        Localisation Localisation => MessageProcessor.MessageProcessorViewModel.CurrentLocalisation;

        Task AttachVideoAsync() => StoreAsync(() => Manager.PickFileAsync(ExtensionFilters));

        Task TakeVideoAsync() => StoreAsync(Manager.CaptureVideoAsync);

        /// <summary>
        /// Copies the video that fetch gives into the job, in place of the one before; a file that
        /// is not a video is refused.
        /// </summary>
        async Task StoreAsync(Func<Task<FileStreamInfo>> fetch)
        {
            try
            {
                using (var video = await fetch())
                {
                    if (video == null)
                        return;
                    var extension = Path.GetExtension(video.Name);
                    if (ExtensionFilters.Any() && !ExtensionFilters.Any(f => string.Equals(extension, f, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        await Manager.DisplayLocalisedAlertAsync(Localisation, "Messages.InvalidExtension", extension);
                        return;
                    }
                    var path = $"{Location}/{DataSource}{extension.ToLowerInvariant()}";
                    // Plain, not encrypted: the player is handed the stored file itself.
                    using (var stream = Manager.OpenMessageWriteStream(Message, path, false))
                    {
                        await video.Stream.CopyToAsync(stream);
                    }
                    if (HasVideo && Value != path)
                        Manager.DeleteMessageFile(Message, Value);
                    Value = path;
                }
            }
            catch (Exception e)
            {
                Manager.Log(e, "Failed to store video");
                await Manager.DisplayLocalisedAlertAsync(Localisation, "Messages.FailedToLoadFile");
            }
        }

        async Task ViewVideoAsync()
        {
            try
            {
                await Manager.LaunchMessageDataAsync(Message, Value);
            }
            catch (Exception e)
            {
                Manager.Log(e, $"Failed to play video {Value}");
                await Manager.DisplayLocalisedAlertAsync(Localisation, "Messages.FailedToOpenFile");
            }
        }

        async Task DeleteVideoAsync()
        {
            if (await Manager.DisplayLocalisedQueryAsync(Localisation, "Messages.FilePickerRemove", "Messages.Yes", "Messages.No", Value))
            {
                Manager.DeleteMessageFile(Message, Value);
                Value = null;
            }
        }
    }
}
