using Documentation.Wrappers;

namespace Documentation.Configuration
{
    /// <summary>
    /// thsi class represents a configuration for a show table
    /// </summary>
    public class ShowConfiguration : ConfigurationBase<ITable>
    {
        #region Constructor

        /// <summary>
        /// Creates a new show table configuration
        /// </summary>
        /// <param name="source">the table to configure</param>
        public ShowConfiguration(ITable source) : base(source)
        {
            var title = Source.Title;
            // Nothing is skipped, so the leading "Show" kind part is read as a bare part and set
            // as DataSource until a later bare part replaces it.
            foreach (var part in title.Split(':'))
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
                    case "Value":
                        Value = kv[1];
                        break;
                    case "Contains":
                        // bool.Parse throws on a malformed value, failing the whole configuration.
                        Contains = bool.Parse(kv[1]);
                        break;
                    case "Invert":
                        Invert = bool.Parse(kv[1]);
                        break;
                    case "PageBreakAfter":
                        PageBreakAfter = bool.Parse(kv[1]);
                        break;
                    case "DocumentContext":
                        DocumentContext = kv[1];
                        break;
                }
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// gets or sets the value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// gets or sets the Contains property
        /// </summary>
        public bool Contains { get; set; }

        /// <summary>
        /// gets or sets the Invert property
        /// </summary>
        public bool Invert { get; set; }

        /// <summary>
        /// gets or sets the PageBreakAfter property.
        /// </summary>
        public bool PageBreakAfter { get; set; }
        #endregion

        #region Update method
        /// <summary>
        /// Update the table title
        /// </summary>
        public override void Update()
        {
            // Contains, Invert and PageBreakAfter are written as "True"/"False", which bool.Parse
            // reads back.
            Source.Title = $"Show:{this.DataSource}:Prefix={Prefix}:Contains={Contains}:Invert={Invert}:Value={Value}:PageBreakAfter={PageBreakAfter}:DocumentContext={DocumentContext}";
        }
        #endregion
    }
}
