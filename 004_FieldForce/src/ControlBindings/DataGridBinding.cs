/*
 * Binds the DataGrid control to an empty DataGridTemplate through SimpleBinding, exposed under its
 * type name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(DataGrid))]
	public class DataGridBinding : SimpleBinding<DataGrid, DataGridTemplate>
	{
	}

	public class DataGridTemplate : Template<DataGrid>
	{
	}

}
