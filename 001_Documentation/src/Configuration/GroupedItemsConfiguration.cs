using Documentation.Wrappers;
using System;
using System.Linq;

namespace Documentation.Configuration
{
    /// <summary>
    /// This class represents a configuration for a grouped item table configuration
    /// </summary>
    public class GroupedItemsConfiguration : ConfigurationBase<ITable>
    {
        #region Constructor
        /// <summary>
        /// Creates a new Items Table configuration
        /// </summary>
        /// <param name="table">The table to configure</param>
        public GroupedItemsConfiguration(ITable table) : base(table)
        {
            var title = table.Title;
            // Skip(1) drops the leading "GroupedItems" kind part, so only the settings that follow
            // are parsed.
            foreach (var part in title.Split(':').Skip(1))
            {
                var kv = part.Split('=');
                // A part with no '=' sets DataSource; if several such parts appear, the last one
                // wins.
                if (kv.Length == 1)
                {
                    DataSource = kv[0];
                    continue;
                }

                // Keys are matched case-sensitively, and unknown ones are ignored.
                switch (kv[0])
                {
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
                        // Int32.Parse throws on an empty or non-numeric value, and ItemsPerRow
                        // stays 0 when the key is absent.
                        ItemsPerRow = Int32.Parse(kv[1]);
                        break;
                    case "ListItems":
                        ListItems = kv[1];
                        break;
                    case "GroupedDataSource":
                        GroupedDataSource = kv[1];
                        break;
                    case "ChildDataSource":
                        ChildDataSource = kv[1];
                        break;
                    case "ChildFilter":
                        ChildFilter = kv[1];
                        break;
                    case "ChildFilterValue":
                        ChildFilterValue = kv[1];
                        break;
                    case "InvertChildFilter":
                        // A bad boolean throws here, so the whole configuration fails rather than
                        // falling back to false.
                        InvertChildFilter = Boolean.Parse(kv[1]);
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
        /// gets or sets the property used for sorting.
        /// </summary>
        public string Sort { get; set; }

        /// <summary>
        /// gets or sets if the sort comparison should be inverted.
        /// </summary>
        public bool InvertSort { get; set; }

        /// <summary>
        /// gets or set the property used for filtering.
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        /// gets or sets the value used for filtering.
        /// </summary>
        public string FilterValue { get; set; }

        /// <summary>
        /// gets or sets if the filter should be inverted.
        /// </summary>
        public bool InvertFilter { get; set; }

        /// <summary>
        /// gets or sets the number of items per row.
        /// </summary>
        public int ItemsPerRow { get; set; }

        /// <summary>
        /// gets or sets the list items setting.
        /// </summary>
        public string ListItems { get; set; }

        /// <summary>
        /// gets or sets the name of the data source to fetch the items from.
        /// </summary>
        public string GroupedDataSource { get; set; }

        /// <summary>
        /// gets or sets the data source for the child items.
        /// </summary>
        public string ChildDataSource { get; set; }

        /// <summary>
        /// gets or sets the filter for the child items.
        /// </summary>
        public string ChildFilter { get; set; }

        /// <summary>
        /// gets or sets the filter value for the child items.
        /// </summary>
        public string ChildFilterValue { get; set; }

        /// <summary>
        /// gets or sets if the filter for the child items should be inverted or not.
        /// </summary>
        public bool InvertChildFilter { get; set; }

        /// <summary>
        /// gets or sets the filter key used to group the items.
        /// </summary>
        public string GroupFilterKey { get; set; }
        #endregion

        #region Update method
        /// <summary>
        /// Updates the title of the table.
        /// </summary>
        public override void Update()
        {
            // The written title must keep the same key names the constructor reads; renaming a key
            // on only one side loses that setting on the next load.
            Source.Title = $"GroupedItems:{this.DataSource}:Sort={Sort}:Filter={Filter}:FilterValue={FilterValue}:Prefix={Prefix}:InvertSort={InvertSort}:InvertFilter={InvertFilter}:ItemsPerRow={ItemsPerRow}:ListItems={ListItems}:GroupedDataSource={GroupedDataSource}:ChildDataSource={ChildDataSource}:ChildFilter={ChildFilter}:ChildFilterValue={ChildFilterValue}:InvertChildFilter={InvertChildFilter}:GroupFilterKey={GroupFilterKey}:DocumentContext={DocumentContext}";
        }
        #endregion
    }
}
