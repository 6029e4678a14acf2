/*
 * Contract for a table row: a composite entity that can clone itself.
 */
namespace Documentation.Wrappers
{
    public interface ITableRow: ICompositeEntity
    {
        ITableRow Clone();
    }
}
