/*
 * Maps a block type string to a new instance of the matching core block class, using the names in
 * CoreBlockFactoryOptions. Each call returns a fresh object, and an unknown type yields null
 * rather than an exception.
 */
namespace BrivaNix.CoreBlocks
{
    public class CoreBlocksFactory : IBlockFactory
    {
        /// <summary>
        /// The options object is held by reference, so changes made to it after construction affect
        /// later CreateBlock calls.
        /// </summary>
        private CoreBlockFactoryOptions Options { get; set; }

        public CoreBlocksFactory(CoreBlockFactoryOptions options)
        {
            Options = options;
        }

        public Block CreateBlock(string type)
        {
            // Checks run in this fixed order and the first match returns. For example, if
            // CommentBlockName and IfBlockName were both "x", CreateBlock("x") would give a
            // CommentBlock.
            if (type == Options.CommentBlockName)
                return new CommentBlock();

            if (type == Options.CommentCBlockName)
                return new CommentCBlock();

            if (type == Options.IfBlockName)
                return new IfBlock();

            if (type == Options.ComparisonBlockName)
                return new ComparisonBlock();

            if (type == Options.NumberArithmeticBlockName)
                return new NumberArithmeticBlock();

            if (type == Options.NumberBlockName)
                return new NumberBlock();

            if (type == Options.StringBlockName)
                return new StringBlock();

            if (type == Options.StringConcatBlockName)
                return new StringConcatBlock();

            if (type == Options.InputImdbBlockName)
                return new InputImdbBlock();

            if (type == Options.NewImdbBlockName)
                return new NewImdbBlock();

            if (type == Options.GetImdbValueBlockName)
                return new GetImdbValueBlock();

            if (type == Options.SetImdbValueBlockName)
                return new SetImdbValueBlock();

            if (type == Options.GetParamBlockName)
                return new GetParamBlock();

            if (type == Options.ReturnBlockName)
                return new ReturnBlock();

            if (type == Options.ReturnWithImdbBlockName)
                return new ReturnWithImdbBlock();

            if (type == Options.GetVariableBlockName)
                return new GetVariableBlock();

            if (type == Options.SetVariableBlockName)
                return new SetVariableBlock();

            // Null here means the type is none of the core blocks listed above.
            return null;
        }
    }
}
