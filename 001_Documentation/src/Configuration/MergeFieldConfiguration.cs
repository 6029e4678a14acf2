using Documentation.Wrappers;
using System.Linq;

namespace Documentation.Configuration
{
    /// <summary>
    /// Represents the Merge Field configuration
    /// </summary>
    public class MergeFieldConfiguration : ConfigurationBase<IMergeField>
    {
        #region Constructors
        /// <summary>
        /// Creates a new Merge Field configuration
        /// </summary>
        /// <param name="mergeField">the Merge Field to configure</param>
        public MergeFieldConfiguration(IMergeField mergeField) : base(mergeField)
        {
            // Unlike the other configurations, every part is parsed, including the first.
            Load(Source.FieldName);
        }

        /// <summary>
        /// Creates a new Merge Field configuration
        /// </summary>
        /// <param name="fieldName">the fieldname of the Merge Field to configure</param>
        public MergeFieldConfiguration(string fieldName) : base(null)
        {
            // Source is null here, so Update and the Set methods must not be called on an instance
            // built from a name alone.
            Load(fieldName);
        }
        #endregion Constructors

        #region Load
        /// <summary>
        /// Load configuration from a FieldName.
        /// </summary>
        /// <param name="fieldName">the FieldName to load</param>
        private void Load(string fieldName)
        {
            // No part is skipped, so the first part, which has no '=', becomes DataSource; a later
            // bare part would overwrite it, unless it follows DateFormat, whose value may contain ':'.
            var parts = fieldName.Split(':');
            string lastKey = null;
            foreach (var part in parts)
            {
                var kv = part.Split('=');

                if (kv.Length == 1)
                {
                    if (lastKey == "DateFormat")
                    {
                        DateFormat += ":" + kv[0];
                        continue;
                    }
                    this.DataSource = kv[0];
                    continue;
                }

                lastKey = kv[0];

                switch (kv[0])
                {
                    case "Prefix":
                        Prefix = kv[1];
                        break;
                    case "Value":
                        Value = kv[1];
                        break;
                    case "DateFormat":
                        DateFormat = kv[1];
                        break;
                    case "Default":
                        Default = kv[1];
                        break;
                    case "Foreground":
                        Foreground = kv[1];
                        break;
                    case "IsBold":
                        // IsBold and IsItalic are kept as raw strings; they are not parsed to bool
                        // here.
                        IsBold = kv[1];
                        break;
                    case "IsItalic":
                        IsItalic = kv[1];
                        break;
                    case "Suffix":
                        Suffix = kv[1];
                        break;
                    case "DocumentContext":
                        DocumentContext = kv[1];
                        break;
                }
            }
        }
        #endregion Load

        #region Update method
        /// <summary>
        /// Update the FieldName with configured values
        /// </summary>
        public override void Update()
        {
            // The field name starts with the data source itself rather than a kind prefix,
            // matching Load, which skips nothing.
            Source.FieldName = $"{this.DataSource}:Prefix={Prefix}:Value={Value}:DateFormat={DateFormat}:Default={Default}:Foreground={Foreground}:IsBold={IsBold}:IsItalic={IsItalic}:Suffix={Suffix}:DocumentContext={DocumentContext}";
        }
        #endregion Update method

        #region Properties

        /// <summary>
        /// gets or sets the value for this property
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// gets or sets the date format
        /// </summary>
        public string DateFormat { get; set; }

        /// <summary>
        /// gets or sets the default value
        /// </summary>
        public string Default { get; set; }

        /// <summary>
        /// gets or sets the foreground color
        /// </summary>
        public string Foreground { get; set; }

        /// <summary>
        /// gets or sets whether the text is bold or not
        /// </summary>
        public string IsBold { get; set; }

        /// <summary>
        /// gets or sets whether the text is italic or not 
        /// </summary>
        public string IsItalic { get; set; }

        /// <summary>
        /// gets or sets the suffic for the value
        /// </summary>
        public string Suffix { get; set; }
        #endregion Properties

        #region Foreground
        /// <summary>
        /// Set the foreground color
        /// </summary>
        /// <param name="foreground">the value of the color</param>
        public void SetForeground(string foreground)
        {
            // These write formatting straight to the field and do not change the Foreground,
            // IsBold or IsItalic strings.
            Source.SetForeground(foreground);
        }

        /// <summary>
        /// sets the italic for the text
        /// </summary>
        /// <param name="isItalic">sets if its italic text or not</param>
        public void SetItalic(bool isItalic)
        {
            Source.SetItalic(isItalic);
        }

        /// <summary>
        /// sets the bold text
        /// </summary>
        /// <param name="isBold">sets if its bold text or not</param>
        public void SetBold(bool isBold)
        {
            Source.SetBold(isBold);
        }
        #endregion
    }
}
