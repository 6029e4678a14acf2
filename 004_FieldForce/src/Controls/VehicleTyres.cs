using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// The tyres of a vehicle, axle by axle: each Axle child of the definition (Name) holds its
    /// Wheel children (Position). A wheel is edited on the wheel page, which offers the choices the
    /// definition lists: TyreMakes, WheelTypes and TyreTypes as comma-separated "name=code" pairs
    /// (a name alone is its own code), TyreDepths as comma-separated values. A wheel's fields are
    /// kept under "{DataSource}.{axle}.{wheel}." (indexes from 1), the time of the last change
    /// under "{DataSource}.LastUpdated".
    /// </summary>
    [Expose(typeof(Control))]
    public class VehicleTyres : Control
    {
        Option _currentTyreMake;
        string _currentWheelSize;
        Option _currentWheelType;
        Option _currentTyreType;
        string _currentTyreDepth;
        string _lastUpdated;

        public VehicleTyres(Manager manager) : base(manager)
        {
            SelectWheelCommand = new DebounceRelayCommand<Wheel>(SelectWheelAsync);
        }

        protected override void Initialise()
        {
            DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId", Definition.AttributeValue("DataSource")), Definition.AttributeValue("Label"));
            TyreMakes = ParseOptions(Definition.AttributeValue("TyreMakes"));
            WheelTypes = ParseOptions(Definition.AttributeValue("WheelTypes"));
            TyreTypes = ParseOptions(Definition.AttributeValue("TyreTypes"));
            TyreDepths = Definition.AttributeValue("TyreDepths").CsvSplit(System.StringSplitOptions.RemoveEmptyEntries).Select(d => d.Trim()).ToArray();
            Axles = Definition.Elements("Axle")
                .Select((axle, a) => new Axle(axle.AttributeValue("Name"), axle.Elements("Wheel")
                    .Select((wheel, w) => new Wheel(Imdb, $"{DataSource}.{a + 1}.{w + 1}.", wheel.AttributeValue("Position")))
                    .ToArray()))
                .ToArray();
            CreateBinding(() => LastUpdated, DataSource + ".LastUpdated");
            // The wheels read the Imdb as they are shown, so a change made elsewhere (a script,
            // another control) is shown once they are told.
            AttachDelay(() =>
            {
                foreach (var wheel in Axles.SelectMany(a => a.Wheels))
                {
                    wheel.Refresh();
                }
            });
        }

        static Option[] ParseOptions(string options)
        {
            return options.CsvSplit(System.StringSplitOptions.RemoveEmptyEntries)
                .Select(o => o.Contains("=") ? new Option(o.SubstringBefore("=").Trim(), o.SubstringAfter("=").Trim()) : new Option(o.Trim(), o.Trim()))
                .ToArray();
        }

        public string DataSource { get; private set; }

        public Axle[] Axles { get; private set; }

        public Option[] TyreMakes { get; private set; }

        public Option[] WheelTypes { get; private set; }

        public Option[] TyreTypes { get; private set; }

        public string[] TyreDepths { get; private set; }

        /// <summary>
        /// The wheel page's choices, set from the wheel when it is opened; the page copies them
        /// into the wheel when they are confirmed.
        /// </summary>
        public Option CurrentTyreMake
        {
            get => _currentTyreMake;
            set => SetProperty(ref _currentTyreMake, value);
        }

        public string CurrentWheelSize
        {
            get => _currentWheelSize;
            set => SetProperty(ref _currentWheelSize, value);
        }

        public Option CurrentWheelType
        {
            get => _currentWheelType;
            set => SetProperty(ref _currentWheelType, value);
        }

        public Option CurrentTyreType
        {
            get => _currentTyreType;
            set => SetProperty(ref _currentTyreType, value);
        }

        public string CurrentTyreDepth
        {
            get => _currentTyreDepth;
            set => SetProperty(ref _currentTyreDepth, value);
        }

        public string LastUpdated
        {
            get => _lastUpdated;
            set => SetProperty(ref _lastUpdated, value);
        }

        /// <summary>
        /// Opens the wheel (the command's parameter) on the wheel page.
        /// </summary>
        public ICommand SelectWheelCommand { get; }

        async Task SelectWheelAsync(Wheel wheel)
        {
            CurrentTyreMake = TyreMakes.FirstOrDefault(o => o.Key == wheel.Make);
            CurrentWheelSize = wheel.WheelSize;
            CurrentWheelType = WheelTypes.FirstOrDefault(o => o.Key == wheel.WheelType);
            CurrentTyreType = TyreTypes.FirstOrDefault(o => o.Key == wheel.TyreType);
            CurrentTyreDepth = TyreDepths.FirstOrDefault(d => d == wheel.Depth);
            await MessageProcessor.MessageProcessorViewModel.NavigateWheelAsync(this, wheel);
        }

        /// <summary>
        /// A choice of the wheel page: the name shown (Key) and its code (Value).
        /// </summary>
        public class Option
        {
            public Option(string key, string value)
            {
                Key = key;
                Value = value;
            }

            public string Key { get; }

            public string Value { get; }
        }
    }
}
