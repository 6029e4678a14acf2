/*
 * Reads checkbox settings out of the checkbox's Name, which is split on ':' into parts and each
 * part on '='. Update writes every value back in one fixed order. A part with no '=' becomes
 * DataSource, and named parts fill the matching properties. Parts with unknown names are skipped,
 * so the next Update drops them.
 */
namespace Documentation.Configuration
{
    using Wrappers;

    /// <summary>
    /// Checkbox settings held in the checkbox name as
    /// "DataSource:Prefix=..:Value=..:Contains=..:AllowContains=..:DocumentContext=..".
    /// </summary>
    public class CheckboxConfiguration : ConfigurationBase<ICheckBox>
    {
        public CheckboxConfiguration(ICheckBox checkBox)
            : base(checkBox)
        {
            var properties = Source.Name.Split(':');

            foreach (var property in properties)
            {
                var tuple = property.Split('=');

                // The data source is the only part without '=', so a later bare part replaces an
                // earlier one.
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
                        Contains = tuple[1];
                        break;

                    case "AllowContains":
                        // bool.Parse accepts "True" or "False" in any case, which is what Update
                        // writes, and throws FormatException on anything else.
                        AllowContains = bool.Parse(tuple[1]);
                        break;

                    case "DocumentContext":
                        DocumentContext = tuple[1];
                        break;
                }
            }

        }

        public override void Update()
        {
            Source.Name = string.Format("{0}:Prefix={1}:Value={2}:Contains={3}:AllowContains={4}:DocumentContext={5}", DataSource, Prefix, Value, Contains, AllowContains, DocumentContext);
        }

        public string Value { get; set; }
        public bool AllowContains { get; set; }
        public string Contains { get; set; }
    }
}
