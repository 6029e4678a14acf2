/*
 * Non-generic eFolder action binding that wraps whatever EFolderAction it holds in one
 * TemplateEFolderAction.
 */
using System.Collections.Generic;
using FieldForce.Core;
using FieldForce.EFolderActions;
using FieldForce.Templates;

namespace FieldForce.ControlBindings
{
	public class SimpleEFolderActionBinding : EFolderActionBinding<EFolderAction>
	{
		public override IEnumerable<Template> ProcessTemplates()
		{
			// The name comes from the runtime type, so holding a FormAction gives the name
			// "FormAction".
			yield return new TemplateEFolderAction()
			{
				TemplateName = EFolderAction.GetType().Name,
				Item = EFolderAction
			};
		}
	}

	public class TemplateEFolderAction : Template<EFolderAction>
	{

	}
}
