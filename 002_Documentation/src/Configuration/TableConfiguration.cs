/*
 * Reads item table settings from a table Title, skipping the leading tag. A bare part sets
 * DataSource, and named parts set pass, sort, filter, layout, template row and group key. Update
 * writes all twelve values back under "Items" in a fixed order.
 */
namespace Documentation.Configuration
{
    using System.Linq;
    using Wrappers;

    public class TableConfiguration : ConfigurationBase<ITable>
    {
        public TableConfiguration(ITable table)
            : base(table)
        {
            // Set before parsing, so a Title without a TemplateRow part leaves -1 rather than 0; a
            // TemplateRow part overwrites it.
            TemplateRow = -1;
            // For "Items:Orders:Pass=2:Sort=Date", Skip(1) leaves "Orders", so DataSource is
            // "Orders", Pass is 2 and Sort is "Date".
            var properties = table.Title.Split(':').Skip(1);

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
                    case "Pass":
                        // Pass and ItemsPerRow stay 0 when absent, and non-integer text makes
                        // int.Parse throw.
                        Pass = int.Parse(tuple[1]);
                        break;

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
                        // Needs True or False in any case; bool.Parse throws on other text.
                        InvertFilter = bool.Parse(tuple[1]);
                        break;

                    case "ItemsPerRow":
                        ItemsPerRow = int.Parse(tuple[1]);
                        break;

                    case "Prefix":
                        Prefix = tuple[1];
                        break;

                    case "ListItems":
                        ListItems = tuple[1];
                        break;
                    
                    case "TemplateRow":
                        TemplateRow = int.Parse(tuple[1]);
                        break;

                    case "GroupFilterKey":
                        GroupFilterKey = tuple[1];
                        break;
                }
            }
        }

        public int Pass { get; set; }
        public string Sort { get; set; }
        public bool InvertSort { get; set; }
        public string Filter { get; set; }
        public string FilterValue { get; set; }
        public bool InvertFilter { get; set; }
        public int ItemsPerRow { get; set; }
        public string ListItems { get; set; }
        public int TemplateRow { get; set; }
        public string GroupFilterKey { get; set; }

        public override void Update()
        {
            // TemplateRow is always written, so a round trip keeps -1 as "TemplateRow=-1", which
            // int.Parse reads back as -1.
            Source.Title = string.Format("Items:{0}:Pass={1}:Sort={2}:Filter={3}:FilterValue={4}:Prefix={5}:InvertSort={6}:InvertFilter={7}:ItemsPerRow={8}:ListItems={9}:TemplateRow={10}:GroupFilterKey={11}", 
                DataSource, Pass, Sort, Filter, FilterValue, Prefix, InvertSort, InvertFilter, ItemsPerRow, ListItems, TemplateRow, GroupFilterKey);
        }
    }
}
