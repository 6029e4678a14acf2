/*
 * Parses a section element into a height and a list of import actions. Child elements with the
 * local name Image, in document order, each become an ImageImportAction, and all other children
 * are ignored. Height defaults to 0 when the attribute is missing.
 */
using FieldForce.Core;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace FieldForce.Model.Import
{
    public class SectionDefinition
    {
        public SectionDefinition(XElement definition)
        {
            List<ImportAction> actions = new List<ImportAction>();
            foreach (XElement action in definition.Elements())
                if (action.Name.LocalName == "Image")
                    actions.Add(new ImageImportAction(action));

            Height = definition.AttributeValue("Height", 0f);
            ImportActions = actions.ToArray();
        }

        public float Height { get; }
        public ImportAction[] ImportActions { get; }
    }
}
