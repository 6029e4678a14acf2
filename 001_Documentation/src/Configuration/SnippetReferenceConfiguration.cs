using Documentation.Wrappers;
using System.Linq;
namespace Documentation.Configuration
{
    /// <summary>
    /// This class represnets the SnippetReference configuration
    /// </summary>
    public class SnippetReferenceConfiguration : ConfigurationBase<IMergeField>
    {
        #region Constructor
        /// <summary>
        /// Creates a new Snippet Reference configuration
        /// </summary>
        /// <param name="mergeField">The merge field to configure</param>
        public SnippetReferenceConfiguration(IMergeField mergeField) : base(mergeField)
        {
            var fieldName = mergeField.FieldName;
            // Skip(1) drops the "InsertSnippetReference" kind part, leaving only the data source
            // and settings.
            foreach (var part in fieldName.Split(':').Skip(1))
            {
                var kv = part.Split('=');

                if (kv.Length == 1)
                {
                    this.DataSource = kv[0];
                    continue;
                }

                switch (kv[0])
                {
                    case "Prefix":
                        Prefix = kv[1];
                        break;
                    case "DocumentContext":
                        DocumentContext = kv[1];
                        break;
                }
            }
        }
        #endregion Constructor
        
        #region Update method
        /// <summary>
        /// Update the field name with configured values
        /// </summary>
        public override void Update()
        {
            // Only Prefix and DocumentContext are stored besides the data source.
            Source.FieldName = $"InsertSnippetReference:{DataSource}:Prefix={Prefix}:DocumentContext={DocumentContext}";
        }
        #endregion Update method
    }
}
