using System.Collections.Generic;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Templates;

namespace FieldForce.ControlBindings
{
	/// <summary>
	/// The rows of an Items control: its header ("Items"), its search while enabled
	/// ("Items_Search"), then one row per item that matches the search ("Items_Item"); the names
	/// start with the control's runtime type name.
	/// </summary>
	[Expose(typeof(ControlBinding), nameof(Items))]
	public class ItemsBinding : ControlBinding<Items>
	{
		public override IEnumerable<Template> ProcessTemplates()
		{
			var name = Control.GetType().Name;
			yield return new TemplateItems { TemplateName = name, Item = Control };
			if (Control.IsSearchEnabled)
				yield return new TemplateItems { TemplateName = name + "_Search", Item = Control };
			foreach (var layout in Control.FilteredLayouts)
				yield return new TemplateItem { TemplateName = name + "_Item", Item = new Item { Items = Control, Layout = layout } };
		}

		/// <summary>
		/// Items coming, going or filtered out change the rows.
		/// </summary>
		public override void OnPropertyChanged(string propertyName)
		{
			switch (propertyName)
			{
				case nameof(Control.FilteredLayouts):
					ControlBindingHub.Refresh();
					break;
			}
		}
	}

	public class TemplateItems : Template<Items>
	{
	}

	public class TemplateItem : Template<Item>
	{
	}
}
