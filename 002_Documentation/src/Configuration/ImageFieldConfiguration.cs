/*
 * Reads picture field settings from a merge field name after its leading tag. A bare part is the
 * data source, and Width, Height and ScaleImage are parsed to integers and a bool. Update writes
 * them back under "Picture".
 */
namespace Documentation.Configuration
{
    using System.Linq;
    using Wrappers;

    public class ImageFieldConfiguration : ConfigurationBase<IMergeField>
    {
        public ImageFieldConfiguration(IMergeField mergeField)
            : base(mergeField)
        {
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
                        // Absent sizes stay 0, and a non-integer makes int.Parse throw.
                        Width = int.Parse(tuple[1]);
                        break;

                    case "Height":
                        Height = int.Parse(tuple[1]);
                        break;

                    case "ScaleImage":
                        // Accepts only True or False in any case, as Update writes; false when
                        // absent.
                        ScaleImage = bool.Parse(tuple[1]);
                        break;
                }
            }
        }

        public override void Update()
        {
            Source.FieldName = string.Format("Picture:{0}:Prefix={1}:Width={2}:Height={3}:ScaleImage={4}", DataSource, Prefix, Width, Height, ScaleImage);
        }

        public int Width { get; set; }
        public int Height { get; set; }
        public bool ScaleImage { get; set; }
    }
}
