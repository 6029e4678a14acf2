using System.Collections.Generic;
using Syncfusion.DocIO.DLS;

namespace Documentation.Xamarin.Implementation
{
	public static partial class Extensions
	{
		/// <summary>
		/// The nearest entity of type T that holds the entity (a merge field's table cell), or null.
		/// </summary>
		public static T FindOwner<T>(this Entity entity) where T : Entity
		{
			for (var owner = entity.Owner; owner != null; owner = owner.Owner)
			{
				if (owner is T found)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// Adds the entities of type T under compositeEntity, at any depth, in document order.
		/// </summary>
		static void FindChildrenInternal<T>(ICompositeEntity compositeEntity, List<T> found) where T : Entity
		{
			foreach (var child in compositeEntity.ChildEntities)
			{
				if (child is T entity)
				{
					found.Add(entity);
				}
				if (child is ICompositeEntity composite)
				{
					FindChildrenInternal(composite, found);
				}
			}
		}
	}
}
