using System.Xml.Linq;

namespace FieldForce.Model.Import
{
    /// <summary>
    /// Defines the structure of a compilation import.
    /// </summary>
    public class ImportDefinition
    {
        #region Construction

        /// <summary>
        /// Header and Footer are each optional and independent. A missing element leaves its
        /// property null, so callers must check for null before use.
        /// </summary>
        public ImportDefinition(XElement definition)
        {
            // The element names come from the property names, so renaming a property changes the
            // XML it expects.
            var header = definition.Element(nameof(Header));
            if (header != null)
            {
                Header = new SectionDefinition(header);
            }
            var footer = definition.Element(nameof(Footer));
            if (footer != null)
            {
                Footer = new SectionDefinition(footer);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The compilation header section, or null if not applicable.
        /// </summary>
        public SectionDefinition Header { get; }

        /// <summary>
        /// The compilation footer section, or null if not applicable.
        /// </summary>
        public SectionDefinition Footer { get; }

        #endregion

    } //class ImportDefinition

} //namespace FieldForce.Model.Import
