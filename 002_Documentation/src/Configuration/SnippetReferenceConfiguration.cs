/*
 * Reads a data source and prefix from a snippet reference field name after its tag, and Update
 * writes them back under "InsertSnippetReference".
 */
namespace Documentation.Configuration
{
    using System.Linq;
    using Wrappers;


    public class SnippetReferenceConfiguration : ConfigurationBase<IMergeField>
    {
        public SnippetReferenceConfiguration(IMergeField mergeField)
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

                // Prefix is the only named part read, so any other named part is dropped on the
                // next Update.
                switch (tuple[0])
                {
                    case "Prefix":
                        Prefix = tuple[1];
                        break;
                }
            }
        }

        public override void Update()
        {
            Source.FieldName = string.Format("InsertSnippetReference:{0}:Prefix={1}", DataSource, Prefix);
        }
    }
}
