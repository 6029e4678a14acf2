/*
 * Attaches several files to the current message by handing the work to an AttachFilesManager. That
 * manager is created in Initialise from the message view model, the package, Imdb, Prefix, Label
 * and Definition. The pick command only forwards to the manager's AttachAsync.
 */
using System.Windows.Input;
using FieldForce.Core;
using System.Linq.Expressions;
using FieldForce.Managers;
using static FieldForce.Core.Extensions;

namespace FieldForce.Controls
{
    [Expose(typeof(Control))]
    public class FilesPicker : Control
    {
        string _label;

        public FilesPicker(Manager manager) : base(manager)
        {
            // Before Initialise has created the manager, the lambda returns null instead of
            // throwing.
            PickFilesCommand = new DebounceRelayCommand(() => AttachFilesManager?.AttachAsync());
        }


        protected override void Initialise()
        {
            CreateLocalisationBinding(() => Label, AttributeValue(Definition, "LocalisationId", AttributeValue(Definition, "DataSource")), AttributeValue(Definition, "Label"));
            Icon = AttributeValue(Definition, nameof(Icon));
            // The manager receives Label as it stands at this point, so this line must come after
            // the localisation binding.
            AttachFilesManager = new AttachFilesManager(Manager, MessageProcessor.MessageProcessorViewModel, MessageProcessor.ConfigurationPackage, Imdb, Prefix, Label, Definition);
        }


        AttachFilesManager AttachFilesManager { get; set; }


        public ICommand PickFilesCommand { get; }


        public string Icon { get; set; }


        public string Label
        {
            get => _label;
            set => SetProperty(ref _label, value);
        }
    }
}
