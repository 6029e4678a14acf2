using Documentation.Wrappers;
using System.Linq;

namespace Documentation.Configuration
{
    /// <summary>
    /// This class is used to define the Snippet configuration
    /// </summary>
    public class SnippetConfiguration : ConfigurationBase<IMergeField>
    {
        #region Constructor
        /// <summary>
        /// Creates a new Snippet Field configuration
        /// </summary>
        /// <param name="mergeField">The merge field to configure</param>
        public SnippetConfiguration(IMergeField mergeField) : base(mergeField)
        {
            var fieldName = mergeField.FieldName;
            // Skip(1) drops the "InsertSnippet" kind part.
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
                    // The "Source" key maps to SnippetSource, since Source is already the wrapped
                    // merge field.
                    case "Source":
                        SnippetSource = kv[1];
                        break;

                    case "Prefix":
                        Prefix = kv[1];
                        break;

                    case "Context":
                        Context = kv[1];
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
        /// UPdate the field name with configured values
        /// </summary>
        public override void Update()
        {
            // The key stays "Source" here so the constructor can read it back into SnippetSource.
            Source.FieldName = $"InsertSnippet:{DataSource}:Prefix={Prefix}:Source={SnippetSource}:Context={Context}:DocumentContext={DocumentContext}";
        }
        #endregion Update method

        #region Properties
        /// <summary>
        /// Gets or sets the Snippet source
        /// </summary>
        public string SnippetSource { get; set; }
        /// <summary>
        /// Gets or sets the Snippet Context
        /// </summary>
        public string Context { get; set; }
        #endregion
    }
}
