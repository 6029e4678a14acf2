using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Core;
using FieldForce.Managers;
using FieldForce.Model;

namespace FieldForce.Controls
{
    /// <summary>
    /// A button that looks a row up and writes its columns into the job as
    /// "{DataSource}.{column}" (or "{column}" without a DataSource). Actions is the comma-separated
    /// list of sources tried in turn until one finds a row, as <see cref="DataQueryManager"/>
    /// reads them: "Remote:query" (the server's data query), "LocalFile:path" (a CSV file of the
    /// package), "LocalConfiguration:key", "LocalSettingsFile:field", "LocalMessageFile:field"
    /// and "Imdb:field". The Parameters element's &lt;Parameter Id=".." Value=".." /&gt; children
    /// are sent with their {fields} merged; a "Lookup" parameter is the test a CSV row must pass
    /// (e.g. "Code=isequal(PartCode)"), a "ConfigurationPackage" parameter the package of
    /// LocalFile (the form's own when not given). When no source finds a row, the user is told so.
    /// </summary>
    [Expose(typeof(Control))]
    public class DataQuery : Control
    {
        public DataQuery(Manager manager) : base(manager)
        {
            LookupCommand = new DebounceRelayCommand(LookupAsync);
        }

        protected override void Initialise()
        {
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId"), Definition.AttributeValue("Label"));
            DataSource = Definition.AttributeValue("DataSource");
            Actions = Definition.AttributeValue("Actions").CsvSplit(StringSplitOptions.RemoveEmptyEntries).Select(a => a.Trim()).ToArray();
            Parameters = (Definition.Element("Parameters")?.Elements("Parameter") ?? Enumerable.Empty<System.Xml.Linq.XElement>())
                .ToDictionary(p => p.AttributeValue("Id"), p => p.AttributeValue("Value") ?? string.Empty);
        }

        public string DataSource { get; private set; }

        protected string[] Actions { get; set; }

        protected Dictionary<string, string> Parameters { get; set; }

        public ICommand LookupCommand { get; }

        /// <summary>
        /// Runs the lookup, then tells the user when nothing was found.
        /// </summary>
        protected virtual async Task LookupAsync()
        {
            if (!await QueryAsync(Parameters))
                await Manager.DisplayLocalisedAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.LookupNoMatch");
        }

        /// <summary>
        /// Tries the actions with the parameters and writes the first row found into the job;
        /// false when none found one.
        /// </summary>
        protected async Task<bool> QueryAsync(Dictionary<string, string> parameters)
        {
            Imdb row;
            using (Manager.BeginBusy())
            {
                var manager = new DataQueryManager(Manager, Actions, parameters);
                row = await manager.ExecuteAsync(Imdb, Prefix, MessageProcessor.ConfigurationPackage, MessageProcessor.MessageProcessorViewModel.Message);
            }
            if (row == null)
                return false;
            foreach (var column in row.Where(c => !string.IsNullOrEmpty(c.Key)))
                Imdb[PrefixDataSource(string.IsNullOrEmpty(DataSource) ? column.Key : DataSource + "." + column.Key)] = column.Value;
            return true;
        }
    }
}
