/*
 * Reads and writes settings kept in a hyperlink's URI: the constructor parses its colon-separated
 * parts into DataSource, Prefix and DocumentContext, and Update writes them back in one fixed
 * layout.
 */
using Documentation.Wrappers;
using System.Linq;

namespace Documentation.Configuration
{
    /// <summary>
    /// Represents the Hyperlink configuration
    /// </summary>
    public class HyperlinkConfiguration : ConfigurationBase<IHyperlink>
    {
        #region Constructor
        /// <summary>
        /// Creates a new Hyperlink configuration
        /// </summary>
        /// <param name="source">the Hyperlink to configure</param>
        public HyperlinkConfiguration(IHyperlink source) : base(source)
        {
            var uri = Source.LinkUri;
            foreach (var part in uri.Split(':').Skip(2))
            {
                var kv = part.Split('=');

                if (kv.Length == 1)
                {
                    DataSource = kv[0];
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

        #region Update Method

        /// <summary>
        /// Updates the Uri with correct value
        /// </summary>
        public override void Update()
        {
            // Property changes reach the link only when this runs.
            Source.LinkUri = $"http://Merge:{DataSource}:Prefix={Prefix}:DocumentContext={DocumentContext}";
        }
        #endregion Update Method
    }
}
