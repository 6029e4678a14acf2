/*
 * Base of every wrapper, exposing the wrapped object as Source.
 */
namespace Documentation.Wrappers
{
    public interface IEntity 
    {
        object Source { get; }
    }
}
