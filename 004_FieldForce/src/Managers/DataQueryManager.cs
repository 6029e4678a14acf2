/*
 * Runs a configured list of lookups in order and returns the first Imdb they yield. ExecuteAsync
 * builds parameters from the Imdb, merges each action string, and dispatches on the text before
 * ":" to one of six sources: a remote query, a configuration file, a configuration value, a
 * settings file, a message file or an Imdb entry. The local sources supply CSV text, which
 * LookupFromData scans for the first row passing an optional "Lookup" expression. Each search logs
 * its own failure and returns null, so ExecuteAsync moves on to the next action and returns null
 * when none yields a result.
 */
using FieldForce.Csv;
using FieldForce.Model;
using FieldForce.Validation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace FieldForce.Managers
{
    public class DataQueryManager
    {
        public DataQueryManager(Core.Manager manager, string[] actions, Dictionary<string, string> parameters)
        {
            Manager = manager;
            Actions = actions;
            Parameters = parameters;
        }

        private Core.Manager Manager { get; }
        private string[] Actions { get; }
        private Dictionary<string, string> Parameters { get; }

        public async Task<Imdb> ExecuteAsync(Imdb imdb, string prefix, string defaultConfigurationPackage, Message message)
        {
            Imdb retVal = null;
            var parameters = new Dictionary<string, string>();
            foreach (var kvp in Parameters)
            {
                // A key ending in "*" copies every Imdb key under the prefixed data source. For
                // example, "Address*" with prefix "Job." turns the key "Job.Address.Town" into the
                // parameter "Address.Town".
                if (kvp.Key.EndsWith("*"))
                {
                    var dataSource = kvp.Key.TrimEnd('*');
                    var datasourcesKeys = imdb.GetKeys(Binding.BindableBase.PrefixDataSource(prefix, dataSource));
                    foreach (var pair in datasourcesKeys)
                        parameters[dataSource + pair.SubstringAfter(dataSource)] = imdb[pair];
                }
                else
                    parameters[kvp.Key] = imdb.Merge(prefix, kvp.Value);
            }

            // Select is lazy, so each action is merged only when reached, and actions after a hit
            // are never merged.
            var actions = Actions.Select(a => imdb.Merge(prefix, a));
            foreach (var action in actions)
            {
                // An unrecognised source name leaves retVal null, and the loop goes on to the next
                // action.
                switch (action.SubstringBefore(":"))
                {
                    case "Remote":
                        retVal = await SearchRemoteAsync(action.SubstringAfter(":"), parameters);
                        break;
                    case "LocalFile":
                        retVal = SearchLocalFile(action.SubstringAfter(":"), parameters, imdb, prefix, defaultConfigurationPackage);
                        break;
                    case "LocalConfiguration":
                        retVal = SearchLocalConfiguration(action.SubstringAfter(":"), parameters, imdb, prefix);
                        break;
                    case "LocalSettingsFile":
                        retVal = SearchSettingsFile(action.SubstringAfter(":"), parameters, imdb, prefix);
                        break;
                    case "LocalMessageFile":
                        retVal = SearchMessageFile(action.SubstringAfter(":"), parameters, imdb, prefix, message);
                        break;
                    case "Imdb":
                        retVal = SearchImdb(action.SubstringAfter(":"), parameters, imdb, prefix);
                        break;
                }

                if (retVal != null)
                    break;
            }

            return retVal;
        }

        private Imdb SearchLocalFile(string action, Dictionary<string, string> parameters, Imdb imdb, string prefix, string defaultConfigurationPackage)
        {
            try
            {
                // An optional "ConfigurationPackage" parameter picks the package, which is
                // resolved against the default before the data is loaded.
                var package = parameters.TryGetValue("ConfigurationPackage");
                var version = Manager.ResolveConfigurationPackageVersion(package, defaultConfigurationPackage);
                var data = Manager.LoadConfigurationData(version, action);
                // The file bytes are decoded as UTF-8 before parsing.
                return LookupFromData(Encoding.UTF8.GetString(data, 0, data.Length), parameters, imdb, prefix);
            }
            catch (Exception ex)
            {
                Manager.Log(ex, $"Failed to perform local file lookup on query '{action}'");
            }
            return null;
        }

        private Imdb SearchLocalConfiguration(string action, Dictionary<string, string> parameters, Imdb imdb, string prefix)
        {
            try
            {
                var data = Manager.FetchConfigurationValue(action);
                return LookupFromData(data, parameters, imdb, prefix);
            }
            catch (Exception ex)
            {
                Manager.Log(ex, $"Failed to perform local configuration lookup on query '{action}'");
            }
            return null;
        }

        private Imdb SearchSettingsFile(string action, Dictionary<string, string> parameters, Imdb imdb, string prefix)
        {
            try
            {
                // The action names an Imdb data source whose value is the settings file name, not
                // the file name itself.
                var settingsFile = imdb[Binding.BindableBase.PrefixDataSource(prefix, action)];
                var data = Manager.LoadSettingsData(settingsFile);
                return LookupFromData(Encoding.UTF8.GetString(data, 0, data.Length), parameters, imdb, prefix);
            }
            catch (Exception ex)
            {
                Manager.Log(ex, $"Failed to perform local file lookup on query '{action}'");
            }
            return null;
        }

        private Imdb SearchMessageFile(string action, Dictionary<string, string> parameters, Imdb imdb, string prefix, Message message)
        {
            try
            {
                // As with settings, the action is an Imdb data source that holds the message file
                // name.
                var messageFile = imdb[Binding.BindableBase.PrefixDataSource(prefix, action)];
                var data = Manager.LoadMessageData(message, messageFile);
                return LookupFromData(Encoding.UTF8.GetString(data, 0, data.Length), parameters, imdb, prefix);
            }
            catch (Exception ex)
            {
                Manager.Log(ex, $"Failed to perform local file lookup on query '{action}'");
            }
            return null;
        }

        private Imdb SearchImdb(string action, Dictionary<string, string> parameters, Imdb imdb, string prefix)
        {
            try
            {
                // Here the CSV text is stored directly as an Imdb value; a missing value becomes
                // null, and LookupFromData returns null for it.
                var csv = imdb[Binding.BindableBase.PrefixDataSource(prefix, action)];
                return LookupFromData(csv, parameters, imdb, prefix);
            }
            catch (Exception ex)
            {
                Manager.Log(ex, $"Failed to perform imdb lookup on key '{action}'");
            }
            return null;
        }

        private Imdb LookupFromData(string document, Dictionary<string, string> parameters, Imdb imdb, string prefix)
        {
            if (document == null)
                return null;

            using (var sr = new StringReader(document))
            using (var csv = new CsvParser(sr))
            {
                // The first record is the header. Each later record becomes a one-row Imdb that
                // pairs values with headers by position.
                var headers = csv.Read();
                var data = csv.Read();
                while (data != null)
                {
                    var row = new Imdb(headers.Select((h, i) => new KeyValuePair<string, string>(headers[i], data[i])).ToArray());
                    // Without a "Lookup" parameter the first data row wins. Otherwise the
                    // expression is tested against both the Imdb and the row, and a file with only
                    // a header returns null.
                    if (!parameters.ContainsKey("Lookup") || ScriptAction.ExpressionSimpleTest(imdb, row, prefix, string.Empty, parameters["Lookup"]))
                        return row;
                    data = csv.Read();
                }
            }
            return null;
        }

        private async Task<Imdb> SearchRemoteAsync(string action, Dictionary<string, string> parameters)
        {
            try
            {
                // The remote result is wrapped in a new Imdb, so a completed call is always a hit.
                // Only an exception, logged here, yields null.
                return new Imdb(await Manager.DataQueryAsync(action, parameters));
            }
            catch (Exception ex)
            {
                Manager.Log(ex, $"Failed to perform remote lookup on query '{action}'");
            }
            return null;
        }
    }
}
