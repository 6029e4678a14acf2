using System;
using System.Linq;
using Documentation.Wrappers;

namespace Documentation.Configuration
{
    /// <summary>
    /// Represents the Annotation Field configuration, held in the field name as
    /// "Annotation:DataSource:Prefix=..:ListItems=..:Width=..:Height=..:DocumentContext=..".
    /// </summary>
    public class AnnotationFieldConfiguration : ConfigurationBase<IMergeField>
    {
        #region Constructor
        /// <summary>
        /// Creates a new Annotation Field configuration
        /// </summary>
        /// <param name="mergeField">The merge field to configure.</param>
        public AnnotationFieldConfiguration(IMergeField mergeField) : base(mergeField)
        {
            // Skip(1) drops the "Annotation" kind part.
            foreach (var part in mergeField.FieldName.Split(':').Skip(1))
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
                    case "ListItems":
                        ListItems = kv[1];
                        break;
                    case "Width":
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
            Source.FieldName = $"Annotation:{this.DataSource}:Prefix={Prefix}:ListItems={ListItems}:Width={Width}:Height={Height}:DocumentContext={DocumentContext}";
        }
        #endregion

        #region Properties
        /// <summary>
        /// gets or sets the data source of the markers' list, when it is not DataSource.ListItems
        /// </summary>
        public string ListItems { get; set; }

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
