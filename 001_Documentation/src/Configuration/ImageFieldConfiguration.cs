using Documentation.Wrappers;
using System;
using System.Linq;

namespace Documentation.Configuration
{
    /// <summary>
    /// This class represents a configuration for a image field.
    /// </summary>
    public class ImageFieldConfiguration : ConfigurationBase<IMergeField>
    {
        #region Constructor
        /// <summary>
        /// Creates a new Image Field configuration.
        /// </summary>
        /// <param name="mergeField">The merge field to configure</param>
        public ImageFieldConfiguration(IMergeField mergeField) : base(mergeField)
        {
            // Defaults to 1 so that a field name with no ScaleRatio part does not scale the image
            // to zero.
            ScaleRatio = 1;
            var fieldName = mergeField.FieldName;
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
                        // Width and Height stay 0 when absent; a non-numeric value throws.
                        Width = Int32.Parse(kv[1]);
                        break;
                    case "Height":
                        Height = Int32.Parse(kv[1]);
                        break;
                    case "ScaleImage":
                        ScaleImage = Boolean.Parse(kv[1]);
                        break;
                    case "ScaleRatio":
                        // Double.Parse uses the current culture, so a ratio written as "0.5" may
                        // fail or misread under a culture that uses a comma decimal separator.
                        ScaleRatio = Double.Parse(kv[1]);
                        break;
                    case "DocumentContext":
                        DocumentContext = kv[1];
                        break;
                }
            }
        }
        #endregion

        #region Update method
        /// <summary>
        /// Updates the Merge fieldname with updated properties
        /// </summary>
        public override void Update()
        {
            // ScaleRatio is formatted with the current culture too, so writing and reading under
            // the same culture round-trips it.
            Source.FieldName = $"Picture:{this.DataSource}:Prefix={Prefix}:Width={Width}:Height={Height}:ScaleImage={ScaleImage}:ScaleRatio={ScaleRatio}:DocumentContext={DocumentContext}";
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

        /// <summary>
        /// gets or sets whether the image must be scale or not
        /// </summary>
        public bool ScaleImage { get; set; }

        /// <summary>
        /// gets or sets the ratio of the image
        /// </summary>
        public double ScaleRatio { get; set;}

       #endregion
    }
}
