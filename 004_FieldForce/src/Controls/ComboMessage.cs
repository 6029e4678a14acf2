using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using FieldForce.Core;
using FieldForce.Model;
using Xamarin.Forms;

namespace FieldForce.Controls
{
    /// <summary>
    /// A pick list of the other jobs on the device (those on the forms of Form, a comma-separated
    /// list, when it is given), each shown as Display merged with the job's values (by default the
    /// job's reference field, Branding.MessageProcessorReference, else its form). The chosen job's
    /// id goes to DataSource. The Sync button syncs, and the list follows the jobs it brings.
    /// </summary>
    [Expose(typeof(Control))]
    public class ComboMessage : Control
    {
        Message[] _messages = new Message[0];
        string[] _items = new string[0];
        string _value;
        int _selectedIndex = -1;

        public ComboMessage(Manager manager) : base(manager)
        {
            SyncCommand = new RelayCommand(Manager.TriggerSync);
        }

        protected override void Initialise()
        {
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId", Definition.AttributeValue("DataSource")), Definition.AttributeValue("Label"));
            DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));
            Forms = Definition.AttributeValue("Form").CsvSplit(StringSplitOptions.RemoveEmptyEntries);
            var reference = Manager.FetchConfigurationValue("Branding.MessageProcessorReference");
            Display = Definition.AttributeValue("Display", reference.HasContent() ? "{" + reference + "}" : "{Message.Form}");
            UpdateItems();
            Manager.Messages.CollectionChanged += OnMessagesChanged;
            CreateBinding(() => Value, DataSource);
        }

        public string DataSource { get; private set; }

        string[] Forms { get; set; }

        string Display { get; set; }

        /// <summary>
        /// The texts of the jobs, in the order of the list.
        /// </summary>
        public string[] Items
        {
            get => _items;
            private set => SetProperty(ref _items, value);
        }

        /// <summary>
        /// The id of the chosen job.
        /// </summary>
        public string Value
        {
            get => _value;
            set
            {
                if (SetProperty(ref _value, value))
                    SelectedIndex = Array.FindIndex(_messages, m => m.Id.ToString() == value);
            }
        }

        public int SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                if (SetProperty(ref _selectedIndex, value) && value >= 0 && value < _messages.Length)
                    Value = _messages[value].Id.ToString();
            }
        }

        public ICommand SyncCommand { get; }

        void OnMessagesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(UpdateItems);
        }

        void UpdateItems()
        {
            var current = MessageProcessor.MessageProcessorViewModel.Message?.Id;
            Message[] messages;
            lock (Manager.Messages)
                messages = Manager.Messages.Where(m => m.Id != current && (!Forms.Any() || Forms.Contains(m.Form))).ToArray();
            _messages = messages;
            Items = messages.Select(m => m.Imdb.Merge(string.Empty, Display)).ToArray();
            // The list may have moved: the chosen job keeps its place in it, if it is still there.
            SelectedIndex = Array.FindIndex(_messages, m => m.Id.ToString() == Value);
        }

        public override void Dispose()
        {
            Manager.Messages.CollectionChanged -= OnMessagesChanged;
            base.Dispose();
        }
    }
}
