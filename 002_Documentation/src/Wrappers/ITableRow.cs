/*
 * Table row that holds children and can be cloned.
 */
namespace Documentation.Wrappers
{
    public interface ITableRow : ICompositeEntity
    {
        ITableRow Clone();
    }
}
