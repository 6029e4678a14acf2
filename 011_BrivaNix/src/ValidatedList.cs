using System;
using System.Collections.ObjectModel;

namespace BrivaNix
{
    /// <summary>
    /// A list that refuses null items.
    /// </summary>
    public class ValidatedList<T> : Collection<T>
    {
        protected override void InsertItem(int index, T item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            base.InsertItem(index, item);
        }
    }
}
