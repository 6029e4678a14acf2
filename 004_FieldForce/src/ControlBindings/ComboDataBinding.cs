/*
 * Emits a "Combo" template for a combo control, plus a second "Combo_Other" template on the same
 * control while IsOther is true, and refreshes the hub when IsOther flips.
 */
using System.Collections.Generic;
using FieldForce.Core;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), "Combo")]
	public class ComboBinding : ControlBinding<Controls.Combo>
	{
		public override IEnumerable<Templates.Template> ProcessTemplates()
		{
			yield return new TemplateCombo { TemplateName = Control.GetType().Name, Item = Control };
			if (Control.IsOther)
				yield return new TemplateCombo { TemplateName = Control.GetType().Name + "_Other", Item = Control };
		}

		/// <summary>
		/// Only IsOther changes alter the template count, so only they trigger a refresh.
		/// </summary>
		public override void OnPropertyChanged(string propertyName)
		{
			switch (propertyName)
			{
				case nameof(Control.IsOther):
					ControlBindingHub.Refresh();
					break;
			}
		}
	}

	public class TemplateCombo : Templates.Template<Controls.Combo>
	{

	}
}
