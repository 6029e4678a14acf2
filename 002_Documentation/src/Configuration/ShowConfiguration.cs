/*
 * Reads conditional-show settings from a table Title and writes them back under the "Show" tag.
 * Unlike the other table settings, nothing is skipped before the loop.
 */
namespace Documentation.Configuration
{
    using Wrappers;

    public class ShowConfiguration : ConfigurationBase<ITable>
    {
        public ShowConfiguration(ITable source)
            : base(source)
        {
            var properties = Source.Title.Split(':');

            foreach (var property in properties)
            {
                var tuple = property.Split('=');

                // The "Show" tag itself is a bare part and sets DataSource first, and the next
                // bare part then replaces it. For "Show:Orders:Value=X", DataSource ends as
                // "Orders".
                if (tuple.Length == 1)
                {
                    DataSource = tuple[0];
                    continue;
                }

                switch (tuple[0])
                {
                    case "Prefix":
                        Prefix = tuple[1];
                        break;

                    case "Value":
                        Value = tuple[1];
                        break;

                    case "Contains":
                        // Contains, Invert and PageBreakAfter need True or False; any other text
                        // makes bool.Parse throw.
                        Contains = bool.Parse(tuple[1]);
                        break;

                    case "Invert":
                        Invert = bool.Parse(tuple[1]);
                        break;
                    
                    case "PageBreakAfter":
                        PageBreakAfter = bool.Parse(tuple[1]);
                        break;
                }
            }
        }

        public string Value { get; set; }
        public bool Contains { get; set; }
        public bool Invert { get; set; }
        public bool PageBreakAfter { get; set; }

        public override void Update()
        {
            Source.Title = string.Format("Show:{0}:Prefix={1}:Contains={2}:Invert={3}:Value={4}:PageBreakAfter={5}", DataSource, Prefix, Contains, Invert, Value, PageBreakAfter);
        }
    }
}
