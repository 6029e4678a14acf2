using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Converters;
using FieldForce.Core;
using FieldForce.Model.Controls;

namespace FieldForce.Controls
{
    /// <summary>
    /// A signature kept in DataSource as SignatureData XML: shown on the form, drawn on the
    /// signature page (DrawSignatureCommand) and cleared (ClearSignatureCommand).
    /// </summary>
    [Expose(typeof(Control))]
    public class Signature : Control
    {
        SignatureData _signatureData;

        public Signature(Manager manager) : base(manager)
        {
            DrawSignatureCommand = new DebounceRelayCommand(DrawSignatureAsync);
            ClearSignatureCommand = new RelayCommand(() => SignatureData = null);
        }

        protected override void Initialise()
        {
            DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId", Definition.AttributeValue("DataSource")), Definition.AttributeValue("Label"));
            Foreground = Definition.AttributeValue("Foreground", "#000000");
            RenderForeground = Definition.AttributeValue("RenderForeground", Foreground);
            CreateBinding(() => SignatureData, DataSource, new SignatureDataConverter());
        }

        public string DataSource { get; private set; }

        /// <summary>
        /// The colour new strokes are kept with.
        /// </summary>
        public string Foreground { get; private set; }

        /// <summary>
        /// The colour new strokes are kept with for drawing into documents; Foreground when unset.
        /// </summary>
        public string RenderForeground { get; private set; }

        /// <summary>
        /// The signature, null when there is none; the signature page sets it on saving.
        /// </summary>
        public SignatureData SignatureData
        {
            get => _signatureData;
            set => SetProperty(ref _signatureData, value);
        }

        public ICommand DrawSignatureCommand { get; }

        public ICommand ClearSignatureCommand { get; }

        Task DrawSignatureAsync()
        {
            return MessageProcessor.MessageProcessorViewModel.NavigateSignatureAsync(this);
        }
    }
}
