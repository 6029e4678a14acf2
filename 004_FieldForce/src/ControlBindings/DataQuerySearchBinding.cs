/*
 * Binds the DataQuerySearch control to an empty DataQuerySearchTemplate through SimpleBinding,
 * exposed as a ControlBinding under its type name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(DataQuerySearch))]
	public class DataQuerySearchBinding : SimpleBinding<DataQuerySearch, DataQuerySearchTemplate>
	{
	}

	public class DataQuerySearchTemplate : Template<DataQuerySearch>
	{
	}
}
