/*
 * Asks the manager for a GPS position within a configured timeout, which defaults to 30. The
 * position is either stored under a prefixed data source, split into sub-keys, or returned as
 * "latitude,longitude". A null position, and any exception (which is logged), both give an empty
 * result, so this action never reports a validation message itself.
 */
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class GpsPosition : ScriptAction
    {
        public override void Initialise()
        {
            this.DataSource = this.Definition.AttributeValue("DataSource");
            // The attribute default of 30 applies when Timeout is absent. Its unit is whatever
            // FetchGpsPositionAsync expects.
            this.Timeout = this.Definition.AttributeValue("Timeout", 30);
        }

        private string DataSource { get; set; }

        private int Timeout { get; set; }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            try
            {
                Position pos = await this.MessageProcessorViewModel.Manager.FetchGpsPositionAsync(this.Timeout);

                if (pos == null)
                {
                    return new string[] { };
                }

                if (this.DataSource.HasContent())
                {
                    string dataSource = BindableBase.PrefixDataSource(prefix, this.DataSource);
                    // The invariant culture keeps the decimal separator a dot, so it cannot clash
                    // with the comma between the coordinates. The individual sub-keys below use
                    // the current culture instead.
                    imdb[dataSource] = string.Format(CultureInfo.InvariantCulture, "{0},{1}", pos.Latitude, pos.Longitude);
                    imdb[dataSource + ".Accuracy"] = string.Format("{0}", pos.Accuracy);
                    imdb[dataSource + ".Altitude"] = string.Format("{0}", pos.Altitude);
                    imdb[dataSource + ".AltitudeAccuracy"] = string.Format("{0}", pos.AltitudeAccuracy);
                    imdb[dataSource + ".Heading"] = string.Format("{0}", pos.Heading);
                    imdb[dataSource + ".Latitude"] = string.Format("{0}", pos.Latitude);
                    imdb[dataSource + ".Longitude"] = string.Format("{0}", pos.Longitude);
                    imdb[dataSource + ".Speed"] = string.Format("{0}", pos.Speed);
                    imdb[dataSource + ".Timestamp"] = string.Format("{0:O}", pos.Timestamp);

                    // Storing the position is the whole result, so the caller gets an empty array
                    // and sees no message.
                    return new string[] { };
                }

                return new[] { string.Format(CultureInfo.InvariantCulture, "{0},{1}", pos.Latitude, pos.Longitude) };
            }
            catch (Exception ex)
            {
                this.MessageProcessorViewModel.Manager.Log(ex);

                return new string[] { };
            }
        }
    }
}
