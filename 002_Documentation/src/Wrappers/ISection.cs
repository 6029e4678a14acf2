/*
 * Document section exposing the tables it contains.
 */
namespace Documentation.Wrappers
{
    using System.Collections.Generic;

    public interface ISection
    {
        IEnumerable<ITable> Tables { get; }
    }
}
