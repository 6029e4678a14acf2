/*
 * Contract for creating a Block instance from a type name.
 */
namespace BrivaNix
{
    public interface IBlockFactory
    {
        Block CreateBlock(string type);
    }
}
