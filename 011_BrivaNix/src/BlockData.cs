using System.Collections.Generic;
using System.Xml.Linq;

namespace BrivaNix
{
    /// <summary>
    /// What a parsed block holds: its fields, the blocks plugged into its inputs, the first block
    /// of each statement and the blocks that follow it.
    /// </summary>
    public class BlockData
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public XElement Element { get; set; }
        public Dictionary<string, string> InputFields { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, Block> InputBlocks { get; set; } = new Dictionary<string, Block>();
        public Dictionary<string, Block> InnerBlocks { get; set; } = new Dictionary<string, Block>();
        public List<Block> NextBlocks { get; set; } = new List<Block>();

        /// <summary>
        /// Null when the field is absent.
        /// </summary>
        public string GetInputField(string name)
        {
            return InputFields.TryGetValue(name, out var value) ? value : null;
        }

        public Block GetInputBlock(string name)
        {
            return InputBlocks.TryGetValue(name, out var block) ? block : null;
        }

        public Block GetInnerBlock(string name)
        {
            return InnerBlocks.TryGetValue(name, out var block) ? block : null;
        }
    }
}
