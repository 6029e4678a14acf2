/*
 * Base contract shared by the wrapper interfaces, each exposing an untyped Source object.
 */
namespace Documentation.Wrappers
{
    public interface IEntity
    {
        object Source { get; }
    }
}
