using Xamarin.Forms;
using FieldForce.Templates;

namespace FieldForce.ControlBindings
{
	/// <summary>
	/// Template for binding <see cref="FieldForce.Controls.LanleniaInspectionStepChooser"/> to templates.
	/// </summary>
	public class LanleniaInspectionStepChooserTemplate : Template<FieldForce.Controls.LanleniaInspectionStepChooser>
	{
	}
}
