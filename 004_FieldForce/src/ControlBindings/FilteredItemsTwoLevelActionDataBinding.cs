/*
 * Binds a two-level filtered-items folder action and always yields a header template for it. While
 * HasFilter is true it also yields a "_Filters" template and one "_Item" template per child item.
 * Each child is wrapped with its action in a value-equal pair. Changes to HasFilter or ChildItems
 * ask the hub to refresh.
 */
using System;
using System.Collections.Generic;
using FieldForce.EFolderActions;
using FieldForce.Core;

namespace FieldForce.ControlBindings
{
    [Expose(typeof(EFolderActionBinding), "FilteredItemsTwoLevelAction")]
    public class FilteredItemsTwoLevelActionBinding : EFolderActionBinding<FilteredItemsTwoLevelAction>
	{
		public override void OnPropertyChanged(string propertyName)
		{
			// Both cases do the same thing; any other property name is ignored.
			switch (propertyName) {
				case nameof(EFolderAction.HasFilter):
					EFolderActionBindingHub.Refresh();
					break;
				case nameof(EFolderAction.ChildItems):
					EFolderActionBindingHub.Refresh();
					break;
			};
		}

		public override IEnumerable<Templates.Template> ProcessTemplates()
		{
			yield return new TemplateFilteredItemsTwoLevelAction
			{
				TemplateName = EFolderAction.GetType().Name,
				Item = EFolderAction
			};

			// Example: HasFilter true with three child items yields five templates (header,
			// "_Filters", three "_Item"). HasFilter false yields only the header, even if child
			// items exist.
			if (EFolderAction.HasFilter)
			{
				yield return new TemplateFilteredItemsTwoLevelAction
				{
					TemplateName = EFolderAction.GetType().Name + "_Filters",
					Item = EFolderAction
				};

				foreach (var tt in EFolderAction.ChildItems)
					yield return new TemplateFilteredItemsTwoLevelAction_Item
					{
						TemplateName = EFolderAction.GetType().Name + "_Item",
						Item = new FilteredItemsTwoLevelAction_Item { Action = EFolderAction, ChildItem = tt }
					};
			}
		}

		/// <summary>
		/// Value equality over Action and ChildItem means items rebuilt on each refresh for the
		/// same pair compare equal and hash alike.
		/// </summary>
		public class FilteredItemsTwoLevelAction_Item:IEquatable<FilteredItemsTwoLevelAction_Item>
		{
			public FilteredItemsTwoLevelAction Action { get; set; }

			public FilteredItemsTwoLevelAction.ChildItem ChildItem { get; set; }

            public override bool Equals(object obj)
            {
                return Equals(obj as FilteredItemsTwoLevelAction_Item);
            }

            public bool Equals(FilteredItemsTwoLevelAction_Item other)
            {
                return other != null &&
                       EqualityComparer<FilteredItemsTwoLevelAction>.Default.Equals(Action, other.Action) &&
                       EqualityComparer<FilteredItemsTwoLevelAction.ChildItem>.Default.Equals(ChildItem, other.ChildItem);
            }

            public override int GetHashCode()
            {
                // hash = (seed × m + hash(Action)) × m + hash(ChildItem), with overflow wrapping;
                // a null member contributes 0.
                var hashCode = -826893451;
                hashCode = hashCode * -1521134295 + EqualityComparer<FilteredItemsTwoLevelAction>.Default.GetHashCode(Action);
                hashCode = hashCode * -1521134295 + EqualityComparer<FilteredItemsTwoLevelAction.ChildItem>.Default.GetHashCode(ChildItem);
                return hashCode;
            }

            public static bool operator ==(FilteredItemsTwoLevelAction_Item left, FilteredItemsTwoLevelAction_Item right)
            {
                // The default comparer checks nulls before calling Equals, so null == null is true
                // and null never equals an instance.
                return EqualityComparer<FilteredItemsTwoLevelAction_Item>.Default.Equals(left, right);
            }

            public static bool operator !=(FilteredItemsTwoLevelAction_Item left, FilteredItemsTwoLevelAction_Item right)
            {
                return !(left == right);
            }
        }
	}

	public class TemplateFilteredItemsTwoLevelAction:Templates.Template<FilteredItemsTwoLevelAction>
    {

	}

	public class TemplateFilteredItemsTwoLevelAction_Item:Templates.Template<FilteredItemsTwoLevelActionBinding.FilteredItemsTwoLevelAction_Item>
    {

	}
}
