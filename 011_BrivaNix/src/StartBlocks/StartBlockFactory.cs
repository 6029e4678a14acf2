/*
 * Builds a StartBlock for exactly the type "lorsarix_workflow_start" and returns null for any
 * other type.
 */
namespace BrivaNix.StartBlocks
{
    public class StartBlockFactory : IBlockFactory
    {
        public Block CreateBlock(string type)
        {
            if (type == "lorsarix_workflow_start")
                return new StartBlock();

            return null;
        }
    }
}
