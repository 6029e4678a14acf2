/*
 * Binds the WebViewControl control to an empty WebViewControlTemplate through SimpleBinding,
 * exposed as a ControlBinding under its name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(WebViewControl))]
	public class WebViewControlBinding : SimpleBinding<WebViewControl, WebViewControlTemplate>
	{
	}

	public class WebViewControlTemplate : Template<WebViewControl>
	{
	}

}
