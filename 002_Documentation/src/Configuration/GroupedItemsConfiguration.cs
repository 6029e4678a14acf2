/*
 * Reads the settings of a grouped items table from its Title. The leading tag is skipped, a part
 * without '=' sets DataSource, and named parts fill sort, filter, layout, grouping and
 * child-filter settings. Update writes all fifteen values back under the "GroupedItems" tag in one
 * fixed order. A name written by Update therefore parses back to the same values, except that
 * unset strings return as empty.
 */
namespace Documentation.Configuration
{
    using System.Linq;
    using Wrappers;

    public class GroupedItemsConfiguration : ConfigurationBase<ITable>
    {
        public GroupedItemsConfiguration(ITable table)
            : base(table)
        {
            // Skip(1) drops the first ':' part, so the tag is never taken for the data source.
            var properties = table.Title.Split(':').Skip(1);

            foreach (var property in properties)
            {
                var tuple = property.Split('=');

                // A part with no '=' is the data source; if several appear, the last one is kept.
                if (tuple.Length == 1)
                {
                    DataSource = tuple[0];
                    continue;
                }

                switch (tuple[0])
                {
                    case "Sort":
                        Sort = tuple[1];
                        break;

                    case "InvertSort":
                        InvertSort = bool.Parse(tuple[1]);
                        break;

                    case "Filter":
                        Filter = tuple[1];
                        break;

                    case "FilterValue":
                        FilterValue = tuple[1];
                        break;

                    case "InvertFilter":
                        InvertFilter = bool.Parse(tuple[1]);
                        break;

                    case "ItemsPerRow":
                        // int.Parse reads with the current culture and throws on a non-number.
                        ItemsPerRow = int.Parse(tuple[1]);
                        break;

                    case "Prefix":
                        Prefix = tuple[1];
                        break;
                    
                    case "ListItems":
                        ListItems = tuple[1];
                        break;

                    case "GroupedDataSource":
                        GroupedDataSource = tuple[1];
                        break;

                    case "ChildDataSource":
                        ChildDataSource = tuple[1];
                        break;

                    case "ChildFilter":
                        ChildFilter = tuple[1];
                        break;

                    case "ChildFilterValue":
                        ChildFilterValue = tuple[1];
                        break;

                    case "InvertChildFilter":
                        // Like InvertSort and InvertFilter, this takes "True" or "False" in any
                        // case and throws otherwise.
                        InvertChildFilter = bool.Parse(tuple[1]);
                        break;

                    case "GroupFilterKey":
                        GroupFilterKey = tuple[1];
                        break;
                }
            }
        }

        public string Sort { get; set; }
        public bool InvertSort { get; set; }
        public string Filter { get; set; }
        public string FilterValue { get; set; }
        public bool InvertFilter { get; set; }
        /// <summary>
        /// Stays 0 when the Title has no ItemsPerRow part.
        /// </summary>
        public int ItemsPerRow { get; set; }
        public string ListItems { get; set; }
        public string GroupedDataSource { get; set; }
        public string ChildDataSource { get; set; }
        public string ChildFilter { get; set; }
        public string ChildFilterValue { get; set; }
        public bool InvertChildFilter { get; set; }
        public string GroupFilterKey { get; set; }

        public override void Update()
        {
            // Argument order must match the placeholder numbers; for example, GroupFilterKey is
            // {14}, the last part written.
            Source.Title = string.Format("GroupedItems:{0}:Sort={1}:Filter={2}:FilterValue={3}:Prefix={4}:InvertSort={5}:InvertFilter={6}:ItemsPerRow={7}:ListItems={8}:GroupedDataSource={9}:ChildDataSource={10}:ChildFilter={11}:ChildFilterValue={12}:InvertChildFilter={13}:GroupFilterKey={14}", 
                DataSource, Sort, Filter, FilterValue, Prefix, InvertSort, InvertFilter, ItemsPerRow, ListItems, GroupedDataSource, ChildDataSource, ChildFilter, ChildFilterValue, InvertChildFilter, GroupFilterKey);
        }
    }
}
