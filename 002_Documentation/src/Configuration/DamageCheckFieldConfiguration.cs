namespace Documentation.Configuration
{
    using System.Linq;
    using Wrappers;

    /// <summary>
    /// Damage check image settings, stored as
    /// "DamageCheck:DataSource:Prefix=..:Width=..:Height=..".
    /// </summary>
    public class DamageCheckFieldConfiguration : ConfigurationBase<IMergeField>
    {
        public DamageCheckFieldConfiguration(IMergeField mergeField)
            : base(mergeField)
        {
            // Skip(1) drops the "DamageCheck" tag so that it is not taken as the data source.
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
                        // int.Parse throws on empty or non-numeric text. A missing Width or Height
                        // stays 0.
                        Width = int.Parse(tuple[1]);
                        break;

                    case "Height":
                        Height = int.Parse(tuple[1]);
                        break;
                }
            }
        }

        public override void Update()
        {
            Source.FieldName = string.Format("DamageCheck:{0}:Prefix={1}:Width={2}:Height={3}", DataSource, Prefix, Width, Height);
        }

        public int Width { get; set; }
        public int Height { get; set; }
    }
}
