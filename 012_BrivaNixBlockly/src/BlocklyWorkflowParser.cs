using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BrivaNix.Exceptions;

namespace BrivaNix.Blockly
{
    /// <summary>
    /// Parser responsible for converting Blockly workflow
    /// serialization into executable blocks
    /// </summary>
    public static class BlocklyWorkflowParser
    {
        /// <summary>
        /// Get the model representing the
        /// provided Blockly workflow
        /// </summary>
        /// <returns>The blockly model.</returns>
        /// <param name="template">Model.</param>
        public static IEnumerable<Block> ParseWorkflowXml(XDocument template)
        {
            // root element contains first-level block objects
            var elements = template.Root.Elements().Where(e => e.Name.LocalName.Equals("block"));
            // Top-level blocks keep document order, and each one carries its own chain of
            // following blocks.
            var blocks = new List<Block>();
            foreach (var element in elements)
            {
                blocks.Add(GetBlock(element));
            }
            return blocks;
        }

        /// <summary>
        /// Returns the block from the serialized
        /// block XElement
        /// </summary>
        /// <param name="element">Element.</param>
        private static Block GetBlock(XElement element)
        {
            // The id is only used in error messages here, and a block without one is still
            // accepted.
            string id = element.Attribute("id")?.Value;
            string type = element.Attribute("type")?.Value;
            if (type == null)
                throw new BlockParseException("All blocks must have a type attribute", null);
            Block block = null;

            // determine factory to process block
            foreach (var factory in BlockFactoryContainer.GetFactories())
            {
                // The first factory that recognises the type wins, so registration order decides
                // between factories sharing a type name.
                block = factory.CreateBlock(type);
                if (block != null)
                    break;
            }
            if (block == null)
                throw new BlockParseException($"Block for type '{type}' does not exist", id);

            // build input data for the block
            var inputData = new BlockData
            {
                Element = element,
                Type = type,
                InputFields = new Dictionary<string, string>(),
                InputBlocks = new Dictionary<string, Block>(),
                NextBlocks = new List<Block>(),
                InnerBlocks = new Dictionary<string, Block>(),
            };
            // A missing id or type falls back to "UNDEFINED" rather than null, so later code can
            // rely on a non-null value.
            inputData.Id = element.Attribute("id")?.Value ?? "UNDEFINED";
            inputData.Type = element.Attribute("type")?.Value ?? "UNDEFINED";
            var fieldElements = element.Elements().Where(e => e.Name.LocalName.Equals("field"));
            foreach (var field in fieldElements)
            {
                var name = field.Attribute("name");
                // Fields without a name are skipped; a repeated field name throws from
                // Dictionary.Add.
                if (name != null)
                    inputData.InputFields.Add(name.Value, field.Value);
            }

            var valueElements = element.Elements().Where(e => e.Name.LocalName.Equals("value"));
            foreach (var value in valueElements)
            {
                // A value element with more than one block throws from SingleOrDefault. With no
                // block, null is passed into GetBlock, which dereferences it.
                var childBlock = GetBlock(value.Elements().SingleOrDefault(b => b.Name.LocalName.Equals("block")));
                // The value element must have a name attribute, and duplicate names throw.
                inputData.InputBlocks.Add(value.Attribute("name").Value, childBlock);
            }
            // handle inner blocks
            var statementElements = element.Elements().Where(e => e.Name.LocalName.Equals("statement"));
            foreach (var statement in statementElements)
            {
                // A statement holds only its first inner block; the rest of the body comes through
                // that block's next chain.
                var innerBlock = GetBlock(statement.Elements().SingleOrDefault(b => b.Name.LocalName.Equals("block")));
                inputData.InnerBlocks.Add(statement.Attribute("name").Value, innerBlock);
            }

            // is there a next block ?
            var nextElement = element.Elements().SingleOrDefault(e => e.Name.LocalName.Equals("next"));
            // At most one next element is allowed, because SingleOrDefault throws on more. This
            // recursion walks the whole chain.
            if (nextElement != null)
            {
                // next block will be in a block element under the next element
                inputData.NextBlocks = nextElement.Elements()
                    .Where(e => e.Name.LocalName.Equals("block"))
                    .Select(e => GetBlock(e)).ToList();
            }

            // set the data on the block
            block.Data = inputData;

            // return block
            return block;
        }
    }
}
