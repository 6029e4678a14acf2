/*
 * Holds text merge field settings parsed from a field name, and can apply foreground, bold and
 * italic through the field. Both constructors share Load: one reads the name from a field, the
 * other from a bare string with no field behind it. Every value, including IsBold and IsItalic, is
 * kept as a string. Update rebuilds the name in a fixed order.
 */
namespace Documentation.Configuration
{
    using Wrappers;

    public class MergeFieldConfiguration : ConfigurationBase<IMergeField>
    {
        public MergeFieldConfiguration(IMergeField mergeField)
            : base(mergeField)
        {
            Load(Source.FieldName);
        }

        /// <summary>
        /// Source stays null here, so calling Update or the Set methods, which all go through
        /// Source, throws NullReferenceException; only the parsed properties are usable.
        /// </summary>
        public MergeFieldConfiguration(string fieldName)
            : base(null)
        {
            Load(fieldName);
        }

        private void Load(string fieldName)
        {
            // Nothing is skipped, so in "Name:Prefix=Mr" the bare "Name" becomes DataSource.
            var properties = fieldName.Split(':');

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

                    case "Value":
                        Value = tuple[1];
                        break;

                    case "DateFormat":
                        DateFormat = tuple[1];
                        break;

                    case "Default":
                        Default = tuple[1];
                        break;

                    case "Foreground":
                        Foreground = tuple[1];
                        break;

                    case "IsBold":
                        // Kept as raw text and not parsed, so any value is read without error.
                        IsBold = tuple[1];
                        break;

                    case "IsItalic":
                        IsItalic = tuple[1];
                        break;

                    case "Suffix":
                        Suffix = tuple[1];
                        break;
                }
            }
        }

        public override void Update()
        {
            Source.FieldName = string.Format("{0}:Prefix={1}:Value={2}:DateFormat={3}:Default={4}:Foreground={5}:IsBold={6}:IsItalic={7}:Suffix={8}", 
                                             DataSource, Prefix, Value, DateFormat, Default, Foreground, IsBold, IsItalic, Suffix);
        }

        public string Value { get; set; }
        public string DateFormat { get; set; }
        public string Default { get; set; }
        public string Foreground { get; set; }
        public string IsBold { get; set; }
        public string IsItalic { get; set; }
        public string Suffix { get; set; }

        /// <summary>
        /// Passes straight to the wrapped field; the Foreground property is left unchanged.
        /// </summary>
        public void SetForeground(string foreground)
        {
            Source.SetForeground(foreground);
        }
        public void SetItalic(bool isItalic)
        {
            Source.SetItalic(isItalic);
        }
        public void SetBold(bool isBold)
        {
            Source.SetBold(isBold);
        }
    }
}
