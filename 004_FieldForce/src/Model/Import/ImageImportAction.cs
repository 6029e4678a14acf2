using FieldForce.Core;
using FieldForce.ViewModels;
using System;
using System.Linq;
using System.Xml.Linq;
using System.Threading.Tasks;

namespace FieldForce.Model.Import
{
    /// <summary>
    /// Defines an image file to be imported and its positioning within a message requisition compilation.
    /// </summary>
    public class ImageImportAction : ImportAction
    {
        #region Constructor

        /// <summary>
        /// Both attributes are optional. If neither is present, RenderAsync has nowhere to load
        /// from.
        /// </summary>
        public ImageImportAction(XElement definition) : base(definition)
        {
            Location = definition.AttributeValue(nameof(Location));
            DataSource = definition.AttributeValue(nameof(DataSource));
        }

        #endregion

        #region Properties

        /// <summary>
        /// The path to an existing compatible resource file.
        /// </summary>
        public string Location { get; }

        /// <summary>
        /// The name of a data source within the message imdb.
        /// </summary>
        public string DataSource { get; set; }

        #endregion

        #region ImportAction Overrides

        /// <summary>
        /// Asynchronously renders the file defined by this <see cref="ImportAction"/>.
        /// </summary>
        /// <param name="messageProcessorViewModel">The compilation's <see cref="MessageProcessorViewModel"/>.</param>
        /// <param name="maxWidth">The maximum width available for the render.</param>
        /// <param name="maxHeight">The maximum height available for the render.</param>
        public override async Task<byte[]> RenderAsync(MessageProcessorViewModel messageProcessorViewModel, float maxWidth, float maxHeight)
        {
            byte[] resourceData = null;

            // Sources are tried in a fixed order: a built image, then stored message data, then
            // the configuration resource at Location. The first one that yields data wins.
            if (DataSource.HasContent())
            {
                // --> try to use an already built image as the first source in preference to (possibly offline) storage
                var builder = messageProcessorViewModel.ImageBuilders.FirstOrDefault(b => string.Equals(b.DataSource, DataSource));

                if (builder != null)
                {
                    // Once a builder matches, its output is used even if it is null. In that case
                    // stored message data is never tried, and only Location can still supply the
                    // image.
                    resourceData = await messageProcessorViewModel.UpdateImageBuilderAsync(builder, messageProcessorViewModel.Message.Imdb, string.Empty);
                }
                else
                {
                    // --> not built yet...try to load from storage
                    string id = messageProcessorViewModel.Message.Imdb[DataSource];
                    if (id.HasContent())
                    {
                        resourceData = messageProcessorViewModel.Manager.LoadMessageData(messageProcessorViewModel.Message, id);
                    }
                }
            }

            if (resourceData == null && Location.HasContent())
            {
                // This is the last fallback. If Location is also empty, the method returns null
                // and the caller must handle having no image.
                resourceData = messageProcessorViewModel.Manager.LoadConfigurationData(messageProcessorViewModel.Message.ConfigurationPackage, Location);
            }

            return resourceData;
        }

        #endregion

    } //class ImageImportAction

} //namespace FieldForce.Model.Import
