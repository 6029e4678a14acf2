using Documentation.Wrappers;
using System;
using System.Linq;

namespace Documentation.Configuration
{
    /// <summary>
    /// This class represents a configuration for a GroupedFilter table
    /// </summary>
    public class GroupedFilterConfiguration : ConfigurationBase<ITable>
    {
        #region Constructor
        /// <summary>
        /// Creates a new GroupedFilter Table configuration
        /// </summary>
        /// <param name="table">The table to configure</param>
        public GroupedFilterConfiguration(ITable table) : base(table)
        {
            // The title holds colon-separated parts; the first is the table kind and is skipped, a
            // bare part without '=' is the data source, and every other part is a Key=Value pair.
            var title = table.Title;
            foreach (var part in title.Split(':').Skip(1))
            {
                // A value that itself contains '=' is cut at its first '=', since only kv[1] is
                // read.
                var kv = part.Split('=');

                if (kv.Length == 1)
                {
                    this.DataSource = kv[0];
                    continue;
                }

                // Unknown keys are ignored, so titles carrying extra settings still load.
                switch (kv[0])
                {
                    case "Sort":
                        Sort = kv[1];
                        break;
                    case "InvertSort":
                        // Boolean.Parse throws on anything other than "True" or "False" in any
                        // case, so a malformed title stops construction.
                        InvertSort = Boolean.Parse(kv[1]);
                        break;
                    case "Filter":
                        Filter = kv[1];
                        break;
                    case "FilterValue":
                        FilterValue = kv[1];
                        break;
                    case "InvertFilter":
                        InvertFilter = Boolean.Parse(kv[1]);
                        break;
                    case "Prefix":
                        Prefix = kv[1];
                        break;
                    case "GroupField":
                        GroupField = kv[1];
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
        /// The property for the sort
        /// </summary>
        public string Sort { get; set; }


        /// <summary>
        /// sets if the invert sort is true or false
        /// </summary>
        public bool InvertSort { get; set; }

        /// <summary>
        /// property used for filtering
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
      /// The value for filter
      /// </summary>
        public string FilterValue { get; set; }

        /// <summary>
        /// Checks if Invert Filter is true or false
        /// </summary>
        public bool InvertFilter { get; set; }

        /// <summary>
        /// Field for grouping list items
        /// </summary>
        public string GroupField { get; set; }
        #endregion

        #region Update method

        /// <summary>
        /// It will update the title of the table
        /// </summary>
        public override void Update()
        {
            // Writes every setting back in the order the constructor reads them; a null property
            // becomes an empty value, which loads back as an empty string.
            Source.Title = $"GroupedFilter:{this.DataSource}:Sort={Sort}:Filter={Filter}:FilterValue={FilterValue}:Prefix={Prefix}:InvertSort={InvertSort}:InvertFilter={InvertFilter}:GroupField={GroupField}:DocumentContext={DocumentContext}";
        }
        #endregion
    }
}
