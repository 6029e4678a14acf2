/*
 * Entity that holds child entities: finds a child's index, inserts or removes a child, and lists
 * children of a type, optionally including item contents.
 */
namespace Documentation.Wrappers
{
    using System.Collections.Generic;

    public interface ICompositeEntity : IEntity
    {
        int IndexOfChild(IEntity entity);
        void Insert(int indexOf, IEntity entity);
        void Remove(IEntity entity);
        IEnumerable<T> GetChildrenOfType<T>() where T : class, IEntity;
        IEnumerable<T> GetChildrenOfType<T>(bool includeItemsContents) where T : class, IEntity;
    }
}
