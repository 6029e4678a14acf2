/*
 * Binds the WebServerAction eFolder action to WebServerActionTemplate; the generic base names the
 * template after the action's type.
 */
using FieldForce.Core;
using FieldForce.EFolderActions;
using FieldForce.Templates;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(EFolderActionBinding), nameof(WebServerAction))]
	public class WebServerActionBinding : SimpleEFolderActionBinding<WebServerAction, WebServerActionTemplate>
	{
	}

	public class WebServerActionTemplate : Template<WebServerAction>
	{
	}
}
