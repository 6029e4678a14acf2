/*
 * A drop-down bound to an Imdb entry. OptionsMode chooses where the options come from: a
 * comma-separated Imdb entry, the items of an item list with matching Ids, or a localised or
 * attribute list. Value, SelectedIndex and Id stay in step: setting SelectedIndex takes Value and
 * Id from that position, and setting Value looks up its index. With AllowOther, an extra "Other"
 * option is added. Choosing it makes OtherValue the shown DisplayValue.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.Model;
using FieldForce;
using FieldForce.Core;

namespace FieldForce.Controls
{
    [Expose(typeof(Control))]
    public class Combo : Control
    {
        string _value;
        string[] _options;
        string[] _displayOptions;
        bool _allowOther;
        bool _isOther;
        string _otherTitle;
        string _otherValue;
        string _displayValue;
        string _label;
        string[] _ids;
        string _id;

        int _selectedIndex;

        public Combo(Manager manager) : base(manager)
        {
            // -1 means nothing is selected; it is set before Initialise binds any data.
            SelectedIndex = -1;
        }

        protected override void Initialise()
        {
            DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));

            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId", Definition.AttributeValue("DataSource")), Definition.AttributeValue("Label"));

            OptionsMode = Definition.AttributeValue<OptionsMode>("OptionsMode", OptionsMode.Standard);

            switch (OptionsMode)
            {
                case OptionsMode.Imdb:
                    // The source entry's text is split on commas. For example, "Red,Green" gives
                    // two options.
                    CreateBinding(() => Options, PrefixDataSource(Definition.AttributeValue("OptionsSource")), new Converters.CsvSplitConverter(PrefixDataSource(Definition.AttributeValue("OptionsSource"))));
                    break;
                case OptionsMode.Items:
                    var itemsDs = PrefixDataSource(Definition.AttributeValue("ItemsDataSource"));
                    var itemsFieldDs = Definition.AttributeValue("ItemsFieldDataSource");
                    // Options come from each item's field and Ids from the list keys, so position
                    // i in both refers to the same item. The chosen key is stored under DataSource
                    // + ".Id".
                    CreateBinding(() => Options, itemsDs + ".ListItems", new Converters.ItemsConverter(Imdb, itemsDs, itemsFieldDs));
                    CreateBinding(() => Ids, itemsDs + ".ListItems", new Converters.CsvSplitConverter(null));
                    CreateBinding(() => Id, DataSource + ".Id");
                    break;
                default:
                    // In the default mode, the LocalisedOptions setter fills Options.
                    CreateLocalisationBinding(() => LocalisedOptions, Definition.AttributeValue("OptionsLocalisationId"));
                    break;
            }

            AllowOther = Definition.AttributeValue("AllowOther", false);

            if (AllowOther)
            {
                // OtherTitle is bound before Options is checked, so the comparison uses the
                // localised title.
                CreateLocalisationBinding(() => OtherTitle, Definition.AttributeValue("OtherTitleLocalisationId"), Definition.AttributeValue("OtherTitle", "Other"));

                // OtherTitle is appended only when no option matches it, so it appears once.
                Options = Options.Contains(OtherTitle) ? Options : Options.Concat(new[] { OtherTitle }).ToArray();

                CreateBinding(() => DisplayValue, DataSource + ".Value");
                CreateBinding(() => IsOther, DataSource + ".IsOther", new Converters.BoolConverter());
                CreateBinding(() => OtherValue, DataSource + ".Other");
            }

            // Value is bound last, so its index is looked up in the final Options.
            CreateBinding(() => Value, DataSource);
        }

        public bool AllowOther
        {
            get { return _allowOther; }
            set { SetProperty(ref _allowOther, value); }
        }

        public bool IsOther
        {
            get { return _isOther; }
            set { SetProperty(ref _isOther, value); }
        }

        public string OtherTitle
        {
            get { return _otherTitle; }
            set { SetProperty(ref _otherTitle, value); }
        }

        public string OtherValue
        {
            get { return _otherValue; }
            set { SetProperty(ref _otherValue, value); UpdateOther(); }
        }

        public string DisplayValue
        {
            get { return _displayValue; }
            set { SetProperty(ref _displayValue, value); }
        }

        void UpdateOther()
        {
            if (AllowOther)
            {

                // For example, Value "Other" with OtherValue "Blue" gives IsOther true and
                // DisplayValue "Blue". Any other Value is shown as it is.
                IsOther = Value == OtherTitle;
                DisplayValue = IsOther ? OtherValue : Value;
            }
        }

        public OptionsMode OptionsMode { get; set; }

        public string DataSource { get; set; }

        public string Label
        {
            get
            {
                return _label;
            }
            set { SetProperty(ref _label, value); }
        }

        public string LocalisedOptions
        {
            get
            {
                // The getter always returns null; this property only passes localised text into
                // Options.
                return null;
            }
            set
            {
                // When the localised text is empty, the options fall back to the "Options"
                // attribute.
                Options = value.HasContent() ? value.CsvSplit() : Definition.AttributeValue("Options").CsvSplit();
            }
        }

        public string[] Options
        {
            get { return _options; }
            set
            {
                // The options are set again on every Imdb change: the "Other" entry stays last,
                // and an equal list is no change (a new one would reset the picker's selection).
                if (AllowOther && value != null && !value.Contains(OtherTitle))
                    value = value.Concat(new[] { OtherTitle }).ToArray();
                if (value != null && _options != null && value.SequenceEqual(_options))
                    return;
                if (SetProperty(ref _options, value))
                {
                    // Each option goes through Imdb.Merge with the control's Prefix for display,
                    // while Options keeps the raw values that Value is matched against.
                    DisplayOptions = Options?.Select(o => Imdb.Merge(this.Prefix, o)).ToArray();
                }
            }
        }

        public string[] Ids
        {
            get { return _ids; }
            set { SetProperty(ref _ids, value); }
        }

        public string Id
        {
            get { return _id; }
            set { SetProperty(ref _id, value); }
        }

        public string[] DisplayOptions
        {
            get { return _displayOptions; }
            set { SetProperty(ref _displayOptions, value); }
        }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (SetProperty(ref _selectedIndex, value))
                {
                    // An index of -1 or one past the end clears Value and Id. For example, index 2
                    // with two options clears them.
                    if (SelectedIndex != -1 && !(SelectedIndex >= Options?.Length))
                    {
                        Value = Options?[SelectedIndex];
                        // Ids only exist in Items mode. When there are fewer Ids than options, Id
                        // becomes null.
                        Id = SelectedIndex < Ids?.Length ? Ids[SelectedIndex] : null;
                    }
                    else
                    {
                        Value = null;
                        Id = null;
                    }
                }
            }
        }

        public string Value
        {
            get { return _value; }
            set
            {
                // Setting Value sets SelectedIndex, which assigns the same option back to Value,
                // so the chain stops there.
                if (SetProperty(ref _value, value))
                {
                    Manager.Log($"Combo setting {DataSource} to {value}");
                    // A value not in Options gives -1. If an option was selected before, that
                    // change also sets Value back to null, so an unknown value does not stay.
                    SelectedIndex = Array.IndexOf(Options, Value);
                    UpdateOther();
                }
            }
        }
    }
}
