/*
 * Builds an auto-complete control from its definition attributes, with a localised label, a value
 * bound to a data source and a list of options. Initialise reads the OptionsMode attribute to
 * choose how the options are filled: an XPath over a configuration file, a bound data source split
 * as CSV, a bound item list, or an inline CSV attribute. The value binding is created last and
 * uses the prefixed DataSource set earlier.
 */
using System;
using static System.StringSplitOptions;
using System.Linq.Expressions;
using FieldForce.Core;

namespace FieldForce.Controls
{
    [Expose(typeof(Control))]
    public class AutoCompleteBox : Control
    {
        string _label;
        string _value;
        string[] _options;

        public AutoCompleteBox(Manager manager) : base(manager) { }

        protected override void Initialise()
        {
            CreateLocalisationBinding(() => Label, 
                Definition.AttributeValue("LocalisationId", Definition.AttributeValue("DataSource")), 
                Definition.AttributeValue("Label"));
            
            // The prefixed DataSource stored here is the path that the Value binding at the end of
            // Initialise uses.
            DataSource = this.PrefixDataSource(Definition.AttributeValue("DataSource"));
            
            var mode = Definition.AttributeValue("OptionsMode");
            // A missing or unrecognised mode falls to the default branch, which reads the inline
            // Options attribute.
            switch (mode)
            {
                case "ConfigurationFile":
                    var expression = Definition.AttributeValue("OptionsXPath");
                    // Options is assigned once here from the XPath result rather than bound.
                    var element = Manager.LoadConfigurationXElement(MessageProcessor.ConfigurationPackage, Definition.AttributeValue("OptionsSource"));
                    Options = Manager.XPathEvaluate(element, expression);
                    break;

                case "Imdb":
                    CreateBinding(() => Options, this.PrefixDataSource(Definition.AttributeValue("OptionsSource")), 
                        new Converters.CsvSplitConverter(this.PrefixDataSource(Definition.AttributeValue("OptionsSource"))));
                    break;

                case "Items":
                    var source = this.PrefixDataSource(Definition.AttributeValue("ItemsDataSource"));
                    var field = Definition.AttributeValue("ItemsFieldDataSource");
                    // The binding path is the prefixed item source plus ".ListItems", while the
                    // field name reaches the converter unprefixed.
                    CreateBinding(() => Options, source + ".ListItems", new Converters.ItemsConverter(Imdb, source, field));
                    break;

                default:
                    // RemoveEmptyEntries asks CsvSplit to drop empty entries from the inline list.
                    Options = Definition.AttributeValue("Options").CsvSplit(RemoveEmptyEntries);
                    break;
            }

            CreateBinding(() => Value, DataSource);
        }

        public string Label
        {
            get => _label;
            set => SetProperty(ref _label, value);
        }

        public string DataSource { get; set; }

        public string Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        public string[] Options
        {
            get => _options;
            set => SetProperty(ref _options, value);
        }
    }
}
