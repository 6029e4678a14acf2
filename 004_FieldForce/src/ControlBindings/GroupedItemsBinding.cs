using System.Collections.Generic;
using System.Linq;
using FieldForce.Core;
using FieldForce.EFolderActions;
using FieldForce.Templates;

namespace FieldForce.ControlBindings
{
	/// <summary>
	/// The group's heading row, then, while it is shown, the rows of the actions inside it.
	/// </summary>
	[Expose(typeof(EFolderActionBinding), nameof(GroupedItems))]
	public class GroupedItemsBinding : EFolderActionBinding<GroupedItems>
	{
		EFolderActionBinding[] _bindings;

		public override void Initialise()
		{
			_bindings = EFolderAction.EFolderActions.Select(a => Load(EFolderActionBindingHub, a)).ToArray();
		}

		public override void OnPropertyChanged(string propertyName)
		{
			if (propertyName == nameof(EFolderAction.IsShown))
				EFolderActionBindingHub.Refresh();
		}

		public override IEnumerable<Template> ProcessTemplates()
		{
			yield return new TemplateGroupedItems
			{
				TemplateName = EFolderAction.GetType().Name,
				Item = EFolderAction
			};

			if (EFolderAction.IsShown)
				foreach (var template in _bindings.SelectMany(b => b.ProcessTemplates()))
					yield return template;
		}
	}

	public class TemplateGroupedItems : Template<GroupedItems>
	{
	}
}
