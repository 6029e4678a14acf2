/*
 * Binds a boolean Imdb entry to a check box and shows one of two localised labels for its state.
 * Initialise links Label, TrueLabel and FalseLabel to localisation ids derived from the DataSource
 * attribute. It binds Value through BoolConverter to DataSource, and CurrentLabel to DataSource +
 * ".Text". The Value setter keeps CurrentLabel in step with the state.
 */
using FieldForce.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce;
using FieldForce.Core;

namespace FieldForce.Controls
{
    [Expose(typeof(Control))]
    public class CheckBox : Control
    {
        string _label;
        string _trueLabel;
        string _falseLabel;
        string _currentLabel;
        bool _value;

        protected CheckBox(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));

            // The localisation ids come from the unprefixed DataSource attribute. For example,
            // "Done" gives "Done", "Done.TrueLabel" and "Done.FalseLabel" unless explicit ids are
            // set.
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId", Definition.AttributeValue("DataSource")), Definition.AttributeValue("Label"));
            CreateLocalisationBinding(() => TrueLabel, Definition.AttributeValue("TrueLocalisationId", Definition.AttributeValue("DataSource") + ".TrueLabel"), Definition.AttributeValue("TrueLabel"));
            CreateLocalisationBinding(() => FalseLabel, Definition.AttributeValue("FalseLocalisationId", Definition.AttributeValue("DataSource") + ".FalseLabel"), Definition.AttributeValue("FalseLabel"));
            CreateBinding(() => Value, DataSource, new Converters.BoolConverter());
            CreateBinding(() => CurrentLabel, DataSource + ".Text");

            // This runs after all bindings, so the initial label matches the loaded value and
            // replaces whatever the ".Text" binding supplied.
            CurrentLabel = Value ? TrueLabel : FalseLabel;
        }

        public string DataSource { get; set; }

        public string Label
        {
            get { return _label; }
            set { SetProperty(ref _label, value); }
        }

        public string TrueLabel
        {
            get { return _trueLabel; }
            set { SetProperty(ref _trueLabel, value); }
        }

        public string FalseLabel
        {
            get { return _falseLabel; }
            set { SetProperty(ref _falseLabel, value); }
        }

        public string CurrentLabel
        {
            get { return _currentLabel; }
            set { SetProperty(ref _currentLabel, value); }
        }

        public bool Value
        {
            get { return _value; }
            set
            {
                SetProperty(ref _value, value);
                // CurrentLabel is reassigned on every set, even when the value is unchanged.
                CurrentLabel = value ? TrueLabel : FalseLabel;
            }
        }
    }
}
