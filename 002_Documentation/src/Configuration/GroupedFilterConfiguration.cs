/*
 * Reads sorting, filtering, grouping and prefix settings for a table from its Title, skipping the
 * leading tag, and Update writes them back under the "GroupedFilter" tag. Bare parts set
 * DataSource. InvertSort and InvertFilter go through bool.Parse, so they must read True or False
 * in any case, or parsing throws.
 */
namespace Documentation.Configuration
{
    using System.Linq;
    using Wrappers;

    public class GroupedFilterConfiguration : ConfigurationBase<ITable>
    {
        public GroupedFilterConfiguration(ITable table)
            : base(table)
        {
            // With "GroupedFilter:Orders:Sort=Date:InvertSort=True", Skip(1) leaves "Orders",
            // "Sort=Date" and "InvertSort=True".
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

                    case "Prefix":
                        Prefix = tuple[1];
                        break;

                    case "GroupField":
                        GroupField = tuple[1];
                        break;
                }
            }
        }

        public string Sort { get; set; }
        public bool InvertSort { get; set; }
        public string Filter { get; set; }
        public string FilterValue { get; set; }
        public bool InvertFilter { get; set; }
        public string GroupField { get; set; }

        public override void Update()
        {
            // string.Format writes null as empty, so an unset Filter comes back as "" rather than
            // null after a round trip. Booleans print as True or False, which the constructor
            // reads back.
            Source.Title = string.Format("GroupedFilter:{0}:Sort={1}:Filter={2}:FilterValue={3}:Prefix={4}:InvertSort={5}:InvertFilter={6}:GroupField={7}", 
                DataSource, Sort, Filter, FilterValue, Prefix, InvertSort, InvertFilter, GroupField);
        }
    }
}
