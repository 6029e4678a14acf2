/*
 * Gives the wrapper types one shared implementation of child navigation over DocIO composite
 * entities. Subclasses supply Source, and the base casts it to a DocIO composite to index, insert,
 * remove and search its children. Wrappers passed in are unwrapped through their own Source, so
 * they must wrap DocIO entities. The typed search maps a wrapper interface to its DocIO type,
 * walks the tree depth-first collecting matches, and wraps each hit in the matching wrapper class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Documentation.Wrappers;
using Syncfusion.DocIO;
using Syncfusion.DocIO.DLS;

namespace Documentation.Xamarin.Implementation
{
    public abstract class CompositeEntityBase : Documentation.Wrappers.ICompositeEntity
    {
        public abstract object Source { get; }

        /// <summary>
        /// This is null when Source is not a DocIO composite. Members that reach ChildEntities
        /// would then throw a NullReferenceException.
        /// </summary>
        public Syncfusion.DocIO.DLS.ICompositeEntity CompositeEntity => Source as Syncfusion.DocIO.DLS.ICompositeEntity;

        public int IndexOfChild(Documentation.Wrappers.IEntity entity)
        {
            return CompositeEntity
                .ChildEntities
                .IndexOf(entity.Source as Syncfusion.DocIO.DLS.IEntity);
        }

        public void Insert(int indexOf, Documentation.Wrappers.IEntity entity)
        {
            CompositeEntity
                .ChildEntities
                .Insert(indexOf, entity.Source as Syncfusion.DocIO.DLS.IEntity);
        }

        public void Remove(Documentation.Wrappers.IEntity entity)
        {
            CompositeEntity
                .ChildEntities
                .Remove(entity.Source as Syncfusion.DocIO.DLS.IEntity);
        }

        public IEnumerable<T> GetChildrenOfType<T>() where T : class, Documentation.Wrappers.IEntity
        {
            return GetChildrenOfType<T>(false);
        }

        /// <summary>
        /// Only ITable, ICheckBox, IMergeField and IHyperlink are recognised, and any other T
        /// returns an empty list. Hyperlinks are built from hyperlink fields and kept only when
        /// they are web links.
        /// </summary>
        public IEnumerable<T> GetChildrenOfType<T>(bool includeItemsContents) where T : class, Documentation.Wrappers.IEntity
        {
            var found = new List<T>();

            if (typeof(T) == typeof(ITable))
            {
                found.AddRange(GetChildrenOfType<WTable>(CompositeEntity, includeItemsContents).Select(t => new Table(t) as T));
            }

            if (typeof(T) == typeof(ICheckBox))
            {
                found.AddRange(GetChildrenOfType<WCheckBox>(CompositeEntity, includeItemsContents).Select(t => new CheckBox(t) as T));
            }

            if (typeof(T) == typeof(IMergeField))
            {
                found.AddRange(GetChildrenOfType<WMergeField>(CompositeEntity, includeItemsContents).Select(t => new MergeField(t) as T));
            }

            if (typeof(T) == typeof(IHyperlink))
            {
                found.AddRange(GetChildrenOfType<WField>(CompositeEntity, includeItemsContents)
					.Where(t => t.FieldType == FieldType.FieldHyperlink)
					.Select(t => new Syncfusion.DocIO.DLS.Hyperlink(t))
					.Where(h => h.Type == HyperlinkType.WebLink)
					.Select(h => new Hyperlink(h) as T));
            }

            return found;
        }

        IEnumerable<T> GetChildrenOfType<T>(Syncfusion.DocIO.DLS.ICompositeEntity compositeEntity, bool includeItemsContents) where T : class, Syncfusion.DocIO.DLS.IEntity
        {
            var found = new List<T>();
            GetChildrenOfType(compositeEntity, found, includeItemsContents);
            return found;
        }

        /// <summary>
        /// The walk is depth-first and in document order. A matching child is added before its own
        /// children are searched, so nested matches follow their container.
        /// </summary>
        void GetChildrenOfType<T>(Syncfusion.DocIO.DLS.ICompositeEntity compositeEntity, List<T> foundEntities, bool includeItemsContents) where T : class, Syncfusion.DocIO.DLS.IEntity
        {
            foreach (var childEntity in compositeEntity.ChildEntities)
            {
                var found = childEntity as T;
                if (found != null)
                {
                    foundEntities.Add(found);
                }

                var childCompositeEntity = childEntity as Syncfusion.DocIO.DLS.ICompositeEntity;
                if (childCompositeEntity != null)
                {
                    var childTable = childCompositeEntity as WTable;
                    // Tables whose title starts with "Items:", in any case, are not searched into
                    // unless includeItemsContents is true. The table itself can still be matched;
                    // only its contents are skipped.
                    if (includeItemsContents || childTable == null || string.IsNullOrEmpty(childTable.Title) || !childTable.Title.StartsWith("Items:", StringComparison.OrdinalIgnoreCase))
                    {
                        GetChildrenOfType(childCompositeEntity, foundEntities, includeItemsContents);
                    }
                }
            }
        }
    }
}
