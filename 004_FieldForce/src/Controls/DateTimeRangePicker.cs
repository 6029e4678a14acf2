using System;
using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// A start and an end date and time, bound to DataSource.Start and DataSource.End, and the
    /// duration between them, shown once both are set.
    /// </summary>
    [Expose(typeof(Control))]
    public class DateTimeRangePicker : Control
    {
        string _startLabel;
        string _endLabel;
        string _durationLabel;
        DateTime? _start;
        DateTime? _end;

        public DateTimeRangePicker(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            var dataSource = Definition.AttributeValue("DataSource");
            DataSource = PrefixDataSource(dataSource);

            // As CheckBox's true/false labels: localisation ids default to the raw DataSource plus
            // .StartLabel, .EndLabel or .DurationLabel.
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId", dataSource), Definition.AttributeValue("Label"));
            CreateLocalisationBinding(() => StartLabel, Definition.AttributeValue("StartLocalisationId", dataSource + ".StartLabel"), Definition.AttributeValue("StartLabel", "Start"));
            CreateLocalisationBinding(() => EndLabel, Definition.AttributeValue("EndLocalisationId", dataSource + ".EndLabel"), Definition.AttributeValue("EndLabel", "End"));
            CreateLocalisationBinding(() => DurationLabel, Definition.AttributeValue("DurationLocalisationId", dataSource + ".DurationLabel"), Definition.AttributeValue("DurationLabel", "Duration"));
            CreateBinding(() => Start, DataSource + ".Start", new Converters.DateTimeConverter());
            CreateBinding(() => End, DataSource + ".End", new Converters.DateTimeConverter());
        }

        public string DataSource { get; private set; }

        public string StartLabel
        {
            get => _startLabel;
            set => SetProperty(ref _startLabel, value);
        }

        public string EndLabel
        {
            get => _endLabel;
            set => SetProperty(ref _endLabel, value);
        }

        public string DurationLabel
        {
            get => _durationLabel;
            set => SetProperty(ref _durationLabel, value);
        }

        public DateTime? Start
        {
            get => _start;
            set
            {
                if (SetProperty(ref _start, value))
                    RaisePropertyChanged(nameof(Duration));
            }
        }

        public DateTime? End
        {
            get => _end;
            set
            {
                if (SetProperty(ref _end, value))
                    RaisePropertyChanged(nameof(Duration));
            }
        }

        /// <summary>
        /// End less Start; none while either is unset.
        /// </summary>
        public TimeSpan? Duration => End - Start;
    }
}
