/*
 * Emits one "Grid_Row" template per row of a grid control, with no template for the grid itself
 * and no refresh on property changes.
 */
using System.Collections.Generic;
using FieldForce.Core;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), "Grid")]
	public class GridBinding : ControlBinding<Controls.Grid>
	{
		public override IEnumerable<Templates.Template> ProcessTemplates()
		{
			foreach (var a in Control.Rows)
			{
				yield return new TemplateGridRow { TemplateName = Control.GetType().Name + "_Row", Item = a};
			}
		}
	}

	public class TemplateGridRow:Templates.Template<Controls.Grid.Row>
	{

	}
}
