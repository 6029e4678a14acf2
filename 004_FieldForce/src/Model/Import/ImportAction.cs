using FieldForce.Core;
using FieldForce.ViewModels;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace FieldForce.Model.Import
{
    /// <summary>
    /// Defines the basic structure of a file to be imported into a message requisition compilation.
    /// </summary>
    public abstract class ImportAction
    {
        #region Interface

        /// <summary>
        /// Asynchronously renders the file defined by this <see cref="ImportAction"/>.
        /// </summary>
        /// <param name="messageProcessorViewModel">The compilation's <see cref="MessageProcessorViewModel"/>.</param>
        /// <param name="maxWidth">The maximum width available for the render.</param>
        /// <param name="maxHeight">The maximum height available for the render.</param>
        public abstract Task<byte[]> RenderAsync(MessageProcessorViewModel messageProcessorViewModel, float maxWidth, float maxHeight);

        #endregion

        #region Construction

        /// <summary>
        /// Reads the layout attributes every import shares. Subclasses read their own source
        /// attributes after this runs.
        /// </summary>
        protected ImportAction(XElement definition)
        {
            // Alignment falls back to Stretch when the attribute is absent, which matches the
            // documented defaults.
            HorizontalAlignment = definition.AttributeValue(nameof(HorizontalAlignment), HorizontalAlignment.Stretch);
            VerticalAlignment = definition.AttributeValue(nameof(VerticalAlignment), VerticalAlignment.Stretch);
            // Width and Height stay null when not given. That lets a renderer tell an unset size
            // from an explicit zero and fall back to the maxWidth or maxHeight it was passed.
            Width = definition.AttributeValueAsNullableFloat(nameof(Width));
            Height = definition.AttributeValueAsNullableFloat(nameof(Height));
            // The Margin attribute is passed to Thickness.Parse even when it is absent. Handling a
            // missing value therefore depends on Thickness.Parse.
            Margin = Thickness.Parse(definition.AttributeValue(nameof(Margin)));
        }

        #endregion

        #region Properties

        /// <summary>
        /// The horizontal alignment of the imported file content within the defined alignment space. Defaults to Stretch.
        /// </summary>
        public HorizontalAlignment HorizontalAlignment { get; }

        /// <summary>
        /// The vertical alignment of the imported file content within the defined alignment space. Defaults to Stretch.
        /// </summary>
        public VerticalAlignment VerticalAlignment { get; }

        /// <summary>
        /// The horizontal width of the imported file content.
        /// </summary>
        public float? Width { get; }

        /// <summary>
        /// The vertical height of the imported file content.
        /// </summary>
        public float? Height { get; }

        /// <summary>
        /// The margin around the imported file content.
        /// </summary>
        public Thickness Margin { get; }
        #endregion

    } //class ImportAction

} //namespace FieldForce.Model.Import
