/*
 * Holds the type names that CoreBlocksFactory matches against, one property per core block. Each
 * has a default that a caller may replace before or after building the factory.
 */
namespace BrivaNix.CoreBlocks
{
    public class CoreBlockFactoryOptions
    {
        /// <summary>
        /// Names are compared with ordinal, case-sensitive string equality, so a value here must
        /// match the incoming type string exactly. If two properties are given the same value, the
        /// one CoreBlocksFactory checks first wins.
        /// </summary>
        public string CommentBlockName { get; set; } = "lorsarix_core_comment_v1";
        public string CommentCBlockName { get; set; } = "lorsarix_core_comment_c_v1";
        public string IfBlockName { get; set; } = "core_if_statement";
        public string ComparisonBlockName { get; set; } = "core_comparison";
        public string NumberArithmeticBlockName { get; set; } = "core_number_arithmetic";
        public string NumberBlockName { get; set; } = "core_number";
        public string StringBlockName { get; set; } = "core_string";
        public string StringConcatBlockName { get; set; } = "lorsarix_core_string_concat_v1";
        public string InputImdbBlockName { get; set; } = "lorsarix_core_input_imdb_v1";
        public string NewImdbBlockName { get; set; } = "lorsarix_core_new_imdb_v1";
        public string GetImdbValueBlockName { get; set; } = "lorsarix_core_get_imdb_value_v1";
        public string SetImdbValueBlockName { get; set; } = "lorsarix_core_set_imdb_value_v1";
        public string GetParamBlockName { get; set; } = "lorsarix_core_get_param_v1";
        public string ReturnBlockName { get; set; } = "lorsarix_core_return_v1";
        public string ReturnWithImdbBlockName { get; set; } = "lorsarix_core_return_imdb_v1";
        public string GetVariableBlockName { get; set; } = "lorsarix_core_get_variable_v1";
        public string SetVariableBlockName { get; set; } = "lorsarix_core_set_variable_v1";
    }
}
