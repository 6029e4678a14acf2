using Documentation.Wrappers;
using System;
using System.Linq;

namespace Documentation.Configuration
{
    /// <summary>
    /// This class represents the Table configuration
    /// </summary>
    public class TableConfiguration: ConfigurationBase<ITable>
    {
        #region Constructor

        /// <summary>
        /// Creates a new Items Table configuration
        /// </summary>
        /// <param name="table">The table to configure</param>
        public TableConfiguration(ITable table) : base(table)
        {
            // Set before parsing so that -1 marks "not set" when the title has no TemplateRow
            // part.
            TemplateRow = -1;
            var title = table.Title;
           foreach (var part in title.Split(':').Skip(1))
            {
                var kv = part.Split('=');

                if (kv.Length == 1)
                {
                    DataSource = kv[0];
                    continue;
                }

                switch (kv[0])
                {
                    case "Pass":
                        // Pass and ItemsPerRow stay 0 when absent; Int32.Parse throws on
                        // non-numeric text.
                        Pass = Int32.Parse(kv[1]);
                        break;
                    case "Sort":
                        Sort = kv[1];
                        break;
                    case "InvertSort":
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
                    case "ItemsPerRow":
                        ItemsPerRow = Int32.Parse(kv[1]);
                        break;
                    case "ListItems":
                        ListItems = kv[1];
                        break;
                    case "TemplateRow":
                        TemplateRow = Int32.Parse(kv[1]);
                        break;
                    case "GroupFilterKey":
                        GroupFilterKey = kv[1];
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
        /// The value for pass.
        /// </summary>
        public int Pass { get; set; }

        /// <summary>
        /// Property name used for sorting.
        /// </summary>
        public string Sort { get; set; }

        /// <summary>
        /// Setting this invert sort to true or false will invert the value.
        /// </summary>
        public bool InvertSort { get; set; }

        /// <summary>
        /// property name used for filtering.
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        /// The value for filtering.
        /// </summary>
        public string FilterValue { get; set; }

        /// <summary>
        /// Setting invert filter to ture or false will invert the value.
        /// </summary>
        public bool InvertFilter { get; set; }

        /// <summary>
        /// The number of items per row.
        /// </summary>
        public int ItemsPerRow { get; set; }

        /// <summary>
        /// The list items setting.
        /// </summary>
        public string ListItems { get; set; }

        ///<summary>
        /// The index of the template row, -1 if not set.
        /// </summary>
        public int TemplateRow { get; set; }

        /// <summary>
        /// gets or sets the Group FilterKey
        /// </summary>
        public string GroupFilterKey { get; set; }

        #endregion

        #region Update method
        /// <summary>
        /// UPdate the table title
        /// </summary>
        public override void Update()
        {
            // The "Items:" prefix matters: the child search in CompositeEntityBase does not
            // descend into tables whose title starts with it unless asked.
            Source.Title = $"Items:{this.DataSource}:Pass={Pass}:Sort={Sort}:Filter={Filter}:FilterValue={FilterValue}:Prefix={Prefix}" +
                $":InvertSort={InvertSort}:InvertFilter={InvertFilter}:ItemsPerRow={ItemsPerRow}:ListItems={ListItems}:TemplateRow={TemplateRow}:GroupFilterKey={GroupFilterKey}:DocumentContext={DocumentContext}";
        }
        #endregion
    }
}
