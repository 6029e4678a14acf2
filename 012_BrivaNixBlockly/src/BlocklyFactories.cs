/*
 * Builds a core blocks factory configured with the block type names used in Blockly workflow
 * serialization, so that each core block kind is tied to one type string.
 */
using BrivaNix.CoreBlocks;

namespace BrivaNix.Blockly
{
    public static class BlocklyFactories
    {
        /// <summary>
        /// Return the core blocks factory for Blockly workflows
        /// </summary>
        /// <returns></returns>
        public static CoreBlocksFactory GetCoreBlocksFactory()
        {
            // Built-in Blockly type names are used where they exist, such as controls_if,
            // math_number, text and variables_get; other kinds get custom names with a _v1 suffix.
            var options = new CoreBlockFactoryOptions()
            {
                CommentBlockName = "lorsarix_core_comment_v1",
                CommentCBlockName = "lorsarix_core_comment_c_v1",
                IfBlockName = "controls_if",
                ComparisonBlockName = "logic_compare",
                NumberArithmeticBlockName = "math_arithmetic",
                NumberBlockName = "math_number",
                StringBlockName = "text",
                StringConcatBlockName = "lorsarix_core_string_concat_v1",
                NewImdbBlockName = "lorsarix_core_new_imdb_v1",
                ReturnBlockName = "lorsarix_core_return_v1",
                ReturnWithImdbBlockName = "lorsarix_core_return_imdb_v1",
                GetVariableBlockName = "variables_get",
                SetVariableBlockName = "variables_set"
            };
            // Each call builds a fresh options object and a new factory.
            return new CoreBlocksFactory(options);
        }
    }
}
