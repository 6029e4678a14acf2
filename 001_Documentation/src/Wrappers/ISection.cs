/*
 * Contract for a section that lists its tables; unlike most wrappers here, it does not extend
 * IEntity.
 */
using System.Collections.Generic;

namespace Documentation.Wrappers
{
    public interface ISection
    {
        IEnumerable<ITable> Tables { get; }
    }
}
