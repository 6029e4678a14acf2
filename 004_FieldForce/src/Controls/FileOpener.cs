/*
 * Opens one file named by the control definition when its command runs. Initialise reads the
 * label, location, source, package and copy flag from Definition. OpenFileAsync builds the path
 * with Imdb.Merge and then takes one of two routes. It either loads the bytes through FetchData
 * and launches them as temporary data, or it launches a path under the current message's folder.
 * An empty path shows a localised alert, and any exception shows an alert and is logged.
 */
using System;
using System.Windows.Input;
using System.Threading.Tasks;
using FieldForce.Core;
using System.Linq.Expressions;
using FieldForce.Model;
using static FieldForce.Core.Extensions;

namespace FieldForce.Controls
{
    [Expose(typeof(Control))]
    public class FileOpener : Control
    {
        string _label;


        protected FileOpener(Manager manager) : base(manager)
        {
            // The debounced command wraps OpenFileAsync, so the only way to open the file is
            // through this command.
            OpenFileCommand = new DebounceRelayCommand(OpenFileAsync);
        }


        protected override void Initialise()
        {
            CreateLocalisationBinding(() => Label, AttributeValue(Definition, "LocalisationId"), AttributeValue(Definition, "Label"));
            FileLocation = AttributeValue(Definition, "FileLocation");
            // The source defaults to Configuration and CopyFile defaults to true when these
            // attributes are absent, so the file is loaded and launched as temporary data unless
            // the definition turns this off.
            FileSource = AttributeValue(Definition, nameof(FileSource), Model.FileSource.Configuration);
            ConfigurationPackage = AttributeValue(Definition, "ConfigurationPackage");
            CopyFile = AttributeValue(Definition, nameof(CopyFile), true);
        }


        public string Label
        {
            get => _label;
            set => SetProperty(ref _label, value);
        }


        public string FileLocation { get; set; }


        public FileSource FileSource { get; set; }


        public string ConfigurationPackage { get; set; }


        public bool CopyFile { get; set; }


        public ICommand OpenFileCommand { get; }


        async Task OpenFileAsync()
        {
            try
            {
                // An empty result stops here with the FailedToLocateFile alert, before any data is
                // loaded.
                var path = Imdb.Merge(Prefix, FileLocation);
                if (string.IsNullOrEmpty(path))
                {
                    await Manager.DisplayLocalisedAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToLocateFile");
                    return;
                }
                if (CopyFile)
                {
                    var data = FetchData(path);
                    await Manager.LaunchTempDataAsync(path, data);
                }
                else
                {
                    // The path is relative to the current message and uses backslashes: message Id
                    // 42 with path "a.pdf" gives "Message\42\a.pdf".
                    await Manager.LaunchAsync($"Message\\{MessageProcessor.MessageProcessorViewModel.Message.Id}\\{path}");
                }
            }
            catch (Exception e)
            {
                await Manager.DisplayLocalisedAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToOpenFile");
                // The log names FileLocation as configured, not the merged path.
                Manager.Log(e, $"Failed to launch file {FileLocation} in source {FileSource}");
            }
        }


        byte[] FetchData(string path)
        {
            switch (FileSource)
            {
                case FileSource.Configuration:
                    // The version comes from this control's own ConfigurationPackage together with
                    // the processor's package.
                    var version = Manager.ResolveConfigurationPackageVersion(ConfigurationPackage, MessageProcessor.ConfigurationPackage);
                    return Manager.LoadConfigurationData(version, path);
                case FileSource.Settings:
                    return Manager.LoadSettingsData(path);
                case FileSource.Message:
                    return Manager.LoadMessageData(MessageProcessor.MessageProcessorViewModel.Message, path);
                // A source with no case here gives null data.
                default:
                    return null;
            }
        }
    }
}
