/*
 * Opens the device map app with a navigation mode, either at a postal address or at coordinates.
 * Initialise wraps each attribute in a Source once, and ExecuteAsync reads every Source against
 * the current Imdb and prefix. LocationType picks the branch: "Address" builds a Placemark,
 * "Location" parses latitude and longitude, and any other value throws. Exceptions are not caught
 * here, so Script.ValidateAsync logs them and returns their messages as results.
 */
using FieldForce.Core;
using FieldForce.Model;
using System;
using System.Globalization;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class OpenMap : ScriptAction
    {
        public override void Initialise()
        {
            Latitude = new Source(MessageProcessorViewModel, Definition, "Latitude");
            Longitude = new Source(MessageProcessorViewModel, Definition, "Longitude");
            CountryCode = new Source(MessageProcessorViewModel, Definition, "CountryCode");
            CountryName = new Source(MessageProcessorViewModel, Definition, "CountryName");
            FeatureName = new Source(MessageProcessorViewModel, Definition, "FeatureName");
            PostalCode = new Source(MessageProcessorViewModel, Definition, "PostalCode");
            SubLocality = new Source(MessageProcessorViewModel, Definition, "SubLocality");
            Thoroughfare = new Source(MessageProcessorViewModel, Definition, "Thoroughfare");
            SubThoroughfare = new Source(MessageProcessorViewModel, Definition, "SubThoroughfare");
            Locality = new Source(MessageProcessorViewModel, Definition, "Locality");
            AdminArea = new Source(MessageProcessorViewModel, Definition, "AdminArea");
            SubAdminArea = new Source(MessageProcessorViewModel, Definition, "SubAdminArea");
            NavigationMode = new Source(MessageProcessorViewModel, Definition, "NavigationMode");
            LocationType = new Source(MessageProcessorViewModel, Definition, "LocationType");
        }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            // The parse ignores case, so "walking" gives Walking. An empty or unrecognised value
            // falls back to Driving. Numeric strings also parse as enum values.
            if (!Enum.TryParse(await NavigationMode.GetValueAsync(imdb, prefix), true, out Xamarin.Essentials.NavigationMode navigationMode))
            {
                navigationMode = Xamarin.Essentials.NavigationMode.Driving;
            }
            // An unset LocationType selects the address branch. The switch below is
            // case-sensitive, so "address" reaches the default case and throws.
            string locationType = (await LocationType.GetValueAsync(imdb, prefix)).IfNullOrEmpty("Address");
            switch (locationType)
            {
                case "Address":
                    // Each address part is read from its own Source in turn. Unset parts still go
                    // into the Placemark, so the map app gets whatever subset was supplied.
                    Placemark placemark = new Placemark
                    {
                        CountryCode = (await CountryCode.GetValueAsync(imdb, prefix)).IfNullOrEmpty(),
                        CountryName = (await CountryName.GetValueAsync(imdb, prefix)).IfNullOrEmpty(),
                        FeatureName = (await FeatureName.GetValueAsync(imdb, prefix)).IfNullOrEmpty(),
                        PostalCode = (await PostalCode.GetValueAsync(imdb, prefix)).IfNullOrEmpty(),
                        SubLocality = (await SubLocality.GetValueAsync(imdb, prefix)).IfNullOrEmpty(),
                        Thoroughfare = (await Thoroughfare.GetValueAsync(imdb, prefix)).IfNullOrEmpty(),
                        SubThoroughfare = (await SubThoroughfare.GetValueAsync(imdb, prefix)).IfNullOrEmpty(),
                        Locality = (await Locality.GetValueAsync(imdb, prefix)).IfNullOrEmpty(),
                        AdminArea = (await AdminArea.GetValueAsync(imdb, prefix)).IfNullOrEmpty(),
                        SubAdminArea = (await SubAdminArea.GetValueAsync(imdb, prefix)).IfNullOrEmpty(),
                    };
                    await Map.OpenAsync(placemark, new MapLaunchOptions { NavigationMode = navigationMode });
                    break;
                case "Location":
                    // Coordinates are read with a dot as the decimal separator, falling back to the
                    // current culture's decimal separator. A value that cannot be
                    // parsed is reported as not supplied.
                    if (!TryParseCoordinate(await Latitude.GetValueAsync(imdb,prefix), out double latitude))
                    {
                        // The message is what the script returns as a validation result when
                        // latitude is missing or unparseable.
                        throw new Exception("Latitude not supplied");
                    }
                    if (!TryParseCoordinate(await Longitude.GetValueAsync(imdb, prefix), out double longitude))
                    {
                        throw new Exception("Longitude not supplied");
                    }
                    // Both coordinates are known to be valid doubles here. The navigation mode is
                    // the one resolved at the start.
                    await Map.OpenAsync(latitude, longitude, new MapLaunchOptions { NavigationMode = navigationMode });
                    break;
                default:
                    // This covers every value other than the exact strings "Address" and
                    // "Location", including different casing.
                    throw new Exception($"Unknown LocationType {locationType}");
            }
            return [];
        }

        /// <summary>
        /// The invariant culture is tried first, so "51.5" always gives 51.5. "51,5" fails the
        /// invariant parse, because Float does not allow thousands separators, and then parses as
        /// 51.5 only under a culture with a comma decimal separator. Null or blank text fails both
        /// parses and returns false.
        /// </summary>
        private static bool TryParseCoordinate(string text, out double value)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value)
                || double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value);
        }

        /// <summary>
        /// Each Source is built once in Initialise and reused on every run, so only the Imdb values
        /// change between runs.
        /// </summary>
        private Source Latitude { get; set; }
        private Source Longitude { get; set; }
        private Source CountryCode { get; set; }
        private Source CountryName { get; set; }
        private Source FeatureName { get; set; }
        private Source PostalCode { get; set; }
        private Source SubLocality { get; set; }
        private Source Thoroughfare { get; set; }
        private Source SubThoroughfare { get; set; }
        private Source Locality { get; set; }
        private Source AdminArea { get; set; }
        private Source SubAdminArea { get; set; }
        private Source NavigationMode { get; set; }
        private Source LocationType { get; set; }
    }
}
