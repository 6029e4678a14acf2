using System;
using System.Linq;
using Documentation.Wrappers;

namespace Documentation.Configuration
{
    /// <summary>
    /// represents the SignatureField configuration
    /// </summary>
    public class SignatureFieldConfiguration : ConfigurationBase<IMergeField>
    {
        #region Constructor
        /// <summary>
        /// Creates a new Signature Field configuration
        /// </summary>
        /// <param name="mergeField">The merge field to configure.</param>
        public SignatureFieldConfiguration(IMergeField mergeField) : base(mergeField)
        {
           var fieldName = mergeField.FieldName;
            // Skip(1) drops the "Signature" kind part.
            foreach (var part in fieldName.Split(':').Skip(1))
            {
                var kv = part.Split('=');

                if (kv.Length == 1)
                {
                    DataSource = kv[0];
                    continue;
                }

                switch (kv[0])
                {
                    case "Prefix":
                        Prefix = kv[1];
                        break;
                    case "Width":
                        // A missing size stays 0; a non-numeric one throws.
                        Width = Int32.Parse(kv[1]);
                        break;
                    case "Height":
                        Height = Int32.Parse(kv[1]);
                        break;   
                    case "DocumentContext":
                        DocumentContext = kv[1];
                        break;
                }
            }
        }
        #endregion

        #region Update Method
        /// <summary>
        /// Updates the merge fieldname with new properties
        /// </summary>
        public override void Update()
        {
            // Writes the same keys the constructor reads, so the settings round-trip.
            Source.FieldName = $"Signature:{this.DataSource}:Prefix={Prefix}:Width={Width}:Height={Height}:DocumentContext={DocumentContext}";
        }
        #endregion

        #region Properties
        /// <summary>
        /// gets or sets the width
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// gets or sets the height
        /// </summary>
        public int Height { get; set; }
        #endregion
    }
}
