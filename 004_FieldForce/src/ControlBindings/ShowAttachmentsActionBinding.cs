/*
 * Binds the ShowAttachmentsAction eFolder action to ShowAttachmentsActionTemplate; the generic
 * base yields one template named after the action's runtime type.
 */
using FieldForce.Core;
using FieldForce.EFolderActions;
using FieldForce.Templates;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(EFolderActionBinding), nameof(ShowAttachmentsAction))]
	public class ShowAttachmentsActionBinding : SimpleEFolderActionBinding<ShowAttachmentsAction, ShowAttachmentsActionTemplate>
	{
	}

	public class ShowAttachmentsActionTemplate : Template<ShowAttachmentsAction>
	{
	}
}
