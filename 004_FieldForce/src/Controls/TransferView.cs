using System.Collections.Specialized;
using System.ComponentModel;
using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// Shows what the app is sending: the upload queue while it holds uploads, else the
    /// SendingMessage while a sync runs, else nothing.
    /// </summary>
    [Expose(typeof(Control))]
    public class TransferView : Control
    {
        string _sendingMessage;

        public TransferView(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            CreateLocalisationBinding(() => SendingMessage, Definition.AttributeValue("SendingLocalisationId"), Definition.AttributeValue("SendingMessage", "Sending"));
            Manager.UploadProcessor.CollectionChanged += OnUploadsChanged;
            Manager.SyncProcessor.PropertyChanged += OnSyncChanged;
        }

        /// <summary>
        /// Uploads wait in Manager.UploadProcessor.
        /// </summary>
        public bool IsUploading => Manager.UploadProcessor.Count > 0;

        /// <summary>
        /// A sync is running.
        /// </summary>
        public bool IsSending => Manager.SyncProcessor.IsBusy;

        public string SendingMessage
        {
            get => _sendingMessage;
            set => SetProperty(ref _sendingMessage, value);
        }

        public override void Dispose()
        {
            Manager.UploadProcessor.CollectionChanged -= OnUploadsChanged;
            Manager.SyncProcessor.PropertyChanged -= OnSyncChanged;
            base.Dispose();
        }

        void OnUploadsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(IsUploading));
        }

        void OnSyncChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SyncProcessor.IsBusy))
                RaisePropertyChanged(nameof(IsSending));
        }
    }
}
