/*
 * Reads signature field settings after the leading tag: a bare part sets DataSource, and Width and
 * Height are parsed as integers. Update writes them back under "Signature".
 */
namespace Documentation.Configuration
{
    using System.Linq;
    using Wrappers;

    public class SignatureFieldConfiguration : ConfigurationBase<IMergeField>
    {
        public SignatureFieldConfiguration(IMergeField mergeField)
            : base(mergeField)
        {
            // For "Signature:Sig1:Width=200:Height=80", Skip(1) leaves "Sig1", "Width=200" and
            // "Height=80", so Width is 200 and Height is 80.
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
            Source.FieldName = string.Format("Signature:{0}:Prefix={1}:Width={2}:Height={3}", DataSource, Prefix, Width, Height);
        }

        /// <summary>
        /// 0 when the name has no such part.
        /// </summary>
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
