/*
 * Binds the DataQuery control to an empty DataQueryTemplate through SimpleBinding, exposed under
 * its type name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(DataQuery))]
	public class DataQueryBinding : SimpleBinding<DataQuery, DataQueryTemplate>
	{
	}

	public class DataQueryTemplate : Template<DataQuery>
	{
	}

}
