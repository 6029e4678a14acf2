using System.Collections.Generic;
using FieldForce.Controls;
using FieldForce.Templates;

namespace FieldForce.ControlBindings
{
	/// <summary>
	/// The binding of a control that has none of its own: one row named by the control's runtime
	/// type, shown by that type's template or the fallback.
	/// </summary>
	public class SimpleBinding : ControlBinding<Control>
	{
		public override IEnumerable<Template> ProcessTemplates()
		{
			yield return new TemplateControl()
			{
				TemplateName = Control.GetType().Name,
				Item = Control
			};
		}
	}

	public class TemplateControl : Template<Control>
	{
	}

	/// <summary>
	/// Generic base for controls shown as one row; TTemplate needs a parameterless constructor so it
	/// can be created here.
	/// </summary>
	public abstract class SimpleBinding<TControl, TTemplate> : ControlBinding<TControl>
				where TControl : Control
				where TTemplate : Template<TControl>, new()
	{
		public override IEnumerable<Template> ProcessTemplates()
		{
			// Runtime type name, so a subclass of TControl selects its own view.
			yield return new TTemplate()
			{
				TemplateName = Control.GetType().Name,
				Item = Control
			};
		}
	}
}
