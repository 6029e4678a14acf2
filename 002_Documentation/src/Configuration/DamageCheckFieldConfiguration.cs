/*
 * Parses a damage check field name. The first ':' part is dropped as the type tag, a bare part
 * sets DataSource, and the named parts set size, scale and context. Update rebuilds the name with
 * the "DamageCheck" tag first, so the result parses back the same way.
 */
namespace Documentation.Configuration
{
    using System.Linq;
    using Wrappers;

    /// <summary>
    /// Damage check image settings, stored as
    /// "DamageCheck:DataSource:Prefix=..:Width=..:Height=..:ScaleRatio=..:DocumentContext=..".
    /// </summary>
    public class DamageCheckFieldConfiguration : ConfigurationBase<IMergeField>
    {
        public DamageCheckFieldConfiguration(IMergeField mergeField)
            : base(mergeField)
        {
            // Skip(1) drops the tag, so for "DamageCheck:Car:Width=300" the loop sees only "Car"
            // and "Width=300".
            var properties = mergeField.FieldName.Split(':').Skip(1);

            foreach (var property in properties)
            {
                var tuple = property.Split('=');

                if (tuple.Length == 1)
                {
                    DataSource = tuple[0];
                    continue;
                }

                switch (tuple[0])
                {
                    case "Prefix":
                        Prefix = tuple[1];
                        break;

                    case "Width":
                        // A missing Width or Height stays 0, and non-numeric text makes int.Parse
                        // throw.
                        Width = int.Parse(tuple[1]);
                        break;

                    case "Height":
                        Height = int.Parse(tuple[1]);
                        break;

                    case "ScaleRatio":
                        // Parsed and written with the invariant culture, so "1.5" round-trips even
                        // where the current culture uses a comma as the decimal mark.
                        ScaleRatio = double.Parse(tuple[1], System.Globalization.CultureInfo.InvariantCulture);
                        break;

                    case "DocumentContext":
                        DocumentContext = tuple[1];
                        break;
                }
            }
        }

        public override void Update()
        {
            Source.FieldName = string.Format(System.Globalization.CultureInfo.InvariantCulture, "DamageCheck:{0}:Prefix={1}:Width={2}:Height={3}:ScaleRatio={4}:DocumentContext={5}", DataSource, Prefix, Width, Height, ScaleRatio, DocumentContext);
        }

        public int Width { get; set; }
        public int Height { get; set; }

        /// <summary>
        /// How many times their size the strokes and markers are drawn; 1 when the name has none.
        /// </summary>
        public double ScaleRatio { get; set; } = 1;
    }
}
