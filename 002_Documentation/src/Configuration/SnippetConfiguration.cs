/*
 * Reads snippet insertion settings after the leading tag, and Update writes them back under
 * "InsertSnippet".
 */
namespace Documentation.Configuration
{
    using System.Linq;
    using Wrappers;


    public class SnippetConfiguration : ConfigurationBase<IMergeField>
    {
        public SnippetConfiguration(IMergeField mergeField)
            : base(mergeField)
        {
            // With "InsertSnippet:Terms:Source=Legal:Context=Sales", DataSource becomes "Terms",
            // SnippetSource "Legal" and Context "Sales".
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
                    // The "Source" part fills SnippetSource, because Source on the base class
                    // already holds the wrapped field.
                    case "Source":
                        SnippetSource = tuple[1];
                        break;

                    case "Prefix":
                        Prefix = tuple[1];
                        break;

                    case "Context":
                        Context = tuple[1];
                        break;
                }
            }
        }

        public override void Update()
        {
            // Null values print as empty, so an unset Context comes back as an empty string.
            Source.FieldName = string.Format("InsertSnippet:{0}:Prefix={1}:Source={2}:Context={3}", DataSource, Prefix, SnippetSource, Context);
        }

        public string SnippetSource { get; set; }
        public string Context { get; set; }
    }
}
