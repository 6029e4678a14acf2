using Documentation.Wrappers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Documentation.Implementation
{
    /// <summary>
    /// Represents the composite entity base.
    /// </summary>
    public abstract class CompositeEntityBase : ICompositeEntity
    {
        #region Properties
        /// <summary>
        /// Returns the source.
        /// </summary>
        public abstract object Source { get; }

        /// <summary>
        /// Returns the composite entity.
        /// </summary>
        public Syncfusion.DocIO.DLS.ICompositeEntity CompositeEntity
        {
            get
            {
                // Null when Source is not a DocIO composite entity; the members below then throw.
                return this.Source as Syncfusion.DocIO.DLS.ICompositeEntity;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// returns the index of the child.
        /// </summary>
        /// <param name="entity">the entity </param>
        /// <returns>the index of the child</returns>
        public int IndexOfChild(IEntity entity)
        {
            // Returns -1 when the entity is not a direct child.
            return this.CompositeEntity.ChildEntities.IndexOf(entity.Source as Syncfusion.DocIO.DLS.IEntity);
        }

        /// <summary>
        /// inserts the index and the entity.
        /// </summary>
        /// <param name="indexOf">the index of</param>
        /// <param name="entity">the entity provided</param>
        public void Insert(int indexOf, IEntity entity)
        {
            this.CompositeEntity.ChildEntities.Insert(indexOf, entity.Source as Syncfusion.DocIO.DLS.IEntity);
        }

        /// <summary>
        /// removes the children.
        /// </summary>
        /// <param name="entity">the entity to remove</param>
        public void Remove(IEntity entity)
        {
            this.CompositeEntity.ChildEntities.Remove(entity.Source as Syncfusion.DocIO.DLS.IEntity);
        }

        /// <summary>
        /// Gets the children of the type <T>.
        /// </summary>
        /// <typeparam name="T">the entity type</typeparam>
        /// <returns>the children of typeparam<T></returns>
        public IEnumerable<T> GetChildrenOfType<T>() where T : class, IEntity
        {
            return GetChildrenOfType<T>(false);
        }

        /// <summary>
        /// Gets the true children of the type<T> provided
        /// </summary>
        /// <typeparam name="T">the entity type</typeparam>
        /// <param name="includeItemsContents">the boolean value</param>
        /// <returns>the children</returns>
        public IEnumerable<T> GetChildrenOfType<T>(bool includeItemsContents) where T : class, IEntity
        {
            List<T> enitities = new List<T>();

            // Only four wrapper types are supported; any other T gives an empty list, not an
            // error.
            if(typeof(T) == typeof(Wrappers.ITable))
            {
                // The "as T" cast is exact, because each branch runs only when T is that wrapper
                // interface.
                enitities.AddRange(GetChildrenOfType<Syncfusion.DocIO.DLS.WTable>(this.CompositeEntity, includeItemsContents).Select(t => new Table(t) as T));
            }

            if (typeof(T) == typeof(Wrappers.ICheckBox))
            {
                enitities.AddRange(GetChildrenOfType<Syncfusion.DocIO.DLS.WCheckBox>(this.CompositeEntity, includeItemsContents).Select(t => new CheckBox(t) as T));
            }

            if (typeof(T) == typeof(Wrappers.IMergeField))
            {
                enitities.AddRange(GetChildrenOfType<Syncfusion.DocIO.DLS.WMergeField>(this.CompositeEntity, includeItemsContents).Select(t => new MergeField(t) as T));
            }

            if (typeof(T) == typeof(IHyperlink))
            {
                // Hyperlink fields are found as plain fields and filtered by type, and only web
                // links are kept, so file and bookmark links are left out.
                enitities.AddRange(
                    this
                        .GetChildrenOfType<Syncfusion.DocIO.DLS.WField>(this.CompositeEntity, includeItemsContents)
                        .Where(t => t.FieldType == Syncfusion.DocIO.FieldType.FieldHyperlink)
                        .Select(t => new Syncfusion.DocIO.DLS.Hyperlink(t))
                        .Where(h => h.Type == Syncfusion.DocIO.DLS.HyperlinkType.WebLink)
                        .Select(h => new Hyperlink(h) as T));
            }

            return enitities;
        }
        /// <summary>
        /// Returns the children of type <T>
        /// </summary>
        /// <typeparam name="T">the entity type</typeparam>
        /// <param name="compositeEntity">the Composite Entity</param>
        /// <param name="includeItemsContents">the boolean value</param>
        /// <returns>the children</returns>
        IEnumerable<T> GetChildrenOfType<T>(Syncfusion.DocIO.DLS.ICompositeEntity compositeEntity, bool includeItemsContents) where T : class, Syncfusion.DocIO.DLS.IEntity
        {
            List<T> foundEntities = new List<T>();
            GetChildrenOfType<T>(compositeEntity, foundEntities, includeItemsContents);
            return foundEntities;
        }

        /// <summary>
        /// Gets the children of the type <T> 
        /// </summary>
        /// <typeparam name="T">the entity type</typeparam>
        /// <param name="compositeEntity">the composite entiity</param>
        /// <param name="foundEntities">entities found</param>
        /// <param name="includeItemsContents">the boolean value.</param>
        void GetChildrenOfType<T>(Syncfusion.DocIO.DLS.ICompositeEntity compositeEntity, List<T> foundEntities, bool includeItemsContents) where T : class, Syncfusion.DocIO.DLS.IEntity
        {
            foreach (Syncfusion.DocIO.DLS.IEntity childEntity in compositeEntity.ChildEntities)
            {
                // A match is added before its own children are searched, so results are in
                // document order with parents ahead of nested items.
                T e = childEntity as T;
                if (e != null)
                {
                    foundEntities.Add(e);
                }

                Syncfusion.DocIO.DLS.ICompositeEntity composite = childEntity as Syncfusion.DocIO.DLS.ICompositeEntity;
                if (composite != null)
                {
                    // Items tables are skipped, unless includeItemsContents is set, because their
                    // contents belong to the template row handling; the Items table itself is
                    // still returned when it matches T.
                    if (includeItemsContents ||
                       !(composite is Syncfusion.DocIO.DLS.WTable) || 
                       string.IsNullOrEmpty((composite as Syncfusion.DocIO.DLS.WTable).Title) ||
                       !(composite as Syncfusion.DocIO.DLS.WTable).Title.StartsWith("Items:", StringComparison.OrdinalIgnoreCase))
                    {
                        GetChildrenOfType<T>(composite, foundEntities, includeItemsContents);
                    }
                }
            }

        }
        #endregion

    }
}
