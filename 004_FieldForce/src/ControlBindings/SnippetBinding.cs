/*
 * Binds the Snippet control to an empty SnippetTemplate through SimpleBinding, exposed under its
 * type name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(Snippet))]
	public class SnippetBinding : SimpleBinding<Snippet, SnippetTemplate>
	{
	}

	public class SnippetTemplate : Template<Snippet>
	{
	}

}
