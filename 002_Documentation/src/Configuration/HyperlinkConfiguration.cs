namespace Documentation.Configuration
{
    using System.Linq;
    using Wrappers;

    public class HyperlinkConfiguration : ConfigurationBase<IHyperlink>
    {
        public HyperlinkConfiguration(IHyperlink source)
            : base(source)
        {
            // Skip(2) drops "http" and "//Merge", which are the two parts produced by splitting
            // the scheme prefix on ':'.
            var properties = Source.LinkUri.Split(':').Skip(2);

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
                    case "Prefix":
                        Prefix = tuple[1];
                        break;
                }
            }
        }

        public override void Update()
        {
            // The prefix written here must keep exactly two colon parts ahead of the data source
            // for the Skip(2) above.
            Source.LinkUri = string.Format("http://Merge:{0}:Prefix={1}", DataSource, Prefix);
        }
    }
}
