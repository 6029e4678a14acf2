/*
 * Contract for entities that hold ordered children, which can be found by index, inserted at a
 * position, removed or filtered by type.
 */
using System.Collections.Generic;

namespace Documentation.Wrappers
{
    public interface ICompositeEntity: IEntity
    {
        int IndexOfChild(IEntity entity);

        void Insert(int indexOf, IEntity entity);

        void Remove(IEntity entity);

        IEnumerable<T> GetChildrenOfType<T>() where T : class, IEntity;

        /// <summary>
        /// This overload takes a flag that controls whether item contents are included.
        /// </summary>
        IEnumerable<T> GetChildrenOfType<T>(bool includeItemsContents) where T : class, IEntity;
    }
}
