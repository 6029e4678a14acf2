/*
 * Holds the current selection and raises SelectChanged with its internal list after every change.
 * In single-pick mode each Select replaces the selection rather than adding to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObvaTor.Effects;

public class SelectHolder<T>
{
	List<T> selected = new();

	public event EventHandler<IList<T>>? SelectChanged;

	public SelectModes SelectMode { get; set; }

	public IReadOnlyList<T> Selected => selected;

	public bool IsSingleSelect => SelectMode == SelectModes.SinglePick;

	public void Clear ()
	{
		selected.Clear ();
		SelectChanged?.Invoke (this, selected);
	}

	/// <summary>
	/// The list instance is replaced here, so a list that an earlier handler received no longer
	/// follows later changes.
	/// </summary>
	public void Select (IEnumerable<T> items)
	{
		if (IsSingleSelect)
			selected = items.Take (1).ToList ();
		else
			selected = items.ToList ();

		SelectChanged?.Invoke (this, selected);
	}

	public void Select (T item)
	{
		if (IsSingleSelect) {
			selected.Clear ();
			selected.Add (item);
		} else {
			// A duplicate item is appended again, and Unselect removes only its first occurrence.
			selected.Add (item);
		}
		SelectChanged?.Invoke (this, selected);
	}

	public void Unselect (T item)
	{
		selected.Remove (item);
		SelectChanged?.Invoke (this, selected);
	}
}
