using System;
using System.Collections.Generic;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Templates;
using Layout = FieldForce.Model.Header.Layout;

namespace FieldForce.ControlBindings
{
	/// <summary>
	/// The rows of an ItemSelector: its header ("ItemSelector"), its search while enabled
	/// ("ItemSelector_Search"), then one row per item that matches the search
	/// ("ItemSelector_Item"), highlighted while chosen; the names start with the control's
	/// runtime type name.
	/// </summary>
	[Expose(typeof(ControlBinding), nameof(ItemSelector))]
	public class ItemSelectorBinding : ControlBinding<ItemSelector>
	{
		public override IEnumerable<Template> ProcessTemplates()
		{
			var name = Control.GetType().Name;
			yield return new TemplateItemSelector { TemplateName = name, Item = Control };
			if (Control.IsSearchEnabled)
				yield return new TemplateItemSelector { TemplateName = name + "_Search", Item = Control };
			foreach (var layout in Control.FilteredLayouts)
				yield return new TemplateItemSelectorItem { TemplateName = name + "_Item", Item = new ItemSelectorItem { ItemSelector = Control, Layout = layout, IsHighlighted = Control.IsSelected(layout.Id) } };
		}

		/// <summary>
		/// Items coming, going, filtered out or chosen change the rows.
		/// </summary>
		public override void OnPropertyChanged(string propertyName)
		{
			switch (propertyName)
			{
				case nameof(Control.FilteredLayouts):
				case nameof(Control.ItemsValue):
					ControlBindingHub.Refresh();
					break;
			}
		}
	}

	public class TemplateItemSelector : Template<ItemSelector>
	{
	}

	public class TemplateItemSelectorItem : Template<ItemSelectorItem>
	{
	}

	/// <summary>
	/// One item an ItemSelector offers. Equal when all its members are, so that the row of an item
	/// whose choice has not changed keeps its view.
	/// </summary>
	public class ItemSelectorItem : IEquatable<ItemSelectorItem>
	{
		public ItemSelector ItemSelector { get; set; }

		public Layout Layout { get; set; }

		/// <summary>
		/// Whether the item is chosen.
		/// </summary>
		public bool IsHighlighted { get; set; }

		public override bool Equals(object obj) => Equals(obj as ItemSelectorItem);

		public bool Equals(ItemSelectorItem other) => other != null && ItemSelector == other.ItemSelector && Layout == other.Layout && IsHighlighted == other.IsHighlighted;

		public override int GetHashCode() => (ItemSelector, Layout, IsHighlighted).GetHashCode();
	}
}
