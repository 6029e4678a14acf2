namespace Documentation.Configuration
{
    using Wrappers;

    /// <summary>
    /// Settings for a table cell held in a merge field name, written by Update as
    /// "Cell:Prefix=..:Foreground=..:Background=..:DocumentContext=..".
    /// </summary>
    public class CellFieldConfiguration : ConfigurationBase<IMergeField>
    {
        public CellFieldConfiguration(IMergeField source)
            : base(source)
        {
            // Every colon-separated part is read, including the leading "Cell" tag. That tag has
            // no '=', and no case matches it.
            var properties = source.FieldName.Split(':');

            foreach (var property in properties)
            {
                var tuple = property.Split('=');

                // Parts with names other than these four are ignored and are not written back by
                // Update.
                switch (tuple[0])
                {
                    case "Prefix":
                        Prefix = tuple[1];
                        break;

                    case "Foreground":
                        Foreground = tuple[1];
                        break;

                    case "Background":
                        Background = tuple[1];
                        break;

                    case "DocumentContext":
                        DocumentContext = tuple[1];
                        break;
                }
            }
        }

        public override void Update()
        {
            // Rewrites the whole field name from the properties, so any part not listed here is
            // dropped.
            Source.FieldName = string.Format("Cell:Prefix={0}:Foreground={1}:Background={2}:DocumentContext={3}", Prefix, Foreground, Background, DocumentContext);
        }

        public string Foreground { get; set; }
        public string Background { get; set; }
        /// <summary>
        /// Applies the colour through the wrapped field directly. This does not change the stored
        /// Foreground setting.
        /// </summary>
        public void SetCellForeground(string foreground)
        {
            Source.SetCellForeground(foreground);
        }
        public void SetCellBackground(string background)
        {
            Source.SetCellBackground(background);
        }
    }
}
