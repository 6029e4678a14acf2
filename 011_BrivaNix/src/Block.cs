namespace BrivaNix
{
    /// <summary>
    /// Base of every block; the parser fills Data with the block's fields, inputs and chain.
    /// </summary>
    public abstract class Block
    {
        public BlockData Data { get; set; }
    }
}
