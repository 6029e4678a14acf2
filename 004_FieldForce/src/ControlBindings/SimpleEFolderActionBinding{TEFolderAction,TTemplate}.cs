/*
 * Generic base for eFolder action bindings; each ProcessTemplates call yields one fresh TTemplate,
 * which the new() constraint lets it create.
 */
using System.Collections.Generic;
using FieldForce.EFolderActions;
using FieldForce.Templates;

namespace FieldForce.ControlBindings
{
	public abstract class SimpleEFolderActionBinding<TEFolderAction, TTemplate> : EFolderActionBinding<TEFolderAction>
				where TEFolderAction : EFolderAction
				where TTemplate : Template<TEFolderAction>, new()
	{
		public override IEnumerable<Template> ProcessTemplates()
		{
			// GetType gives the runtime type, so a subclass of TEFolderAction yields the
			// subclass's name.
			yield return new TTemplate()
			{
				TemplateName = EFolderAction.GetType().Name,
				Item = EFolderAction
			};
		}
	}
}
