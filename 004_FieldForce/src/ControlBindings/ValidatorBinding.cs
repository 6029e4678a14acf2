/*
 * Shows a Validator through TemplateValidator only while it has a validation error, and asks the
 * hub to refresh whenever that flag changes.
 */
using System.Collections.Generic;
using FieldForce.Templates;
using FieldForce.Core;

using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(Validator))]
	public class ValidatorBinding : ControlBinding<Validator>
	{
		public override void OnPropertyChanged(string propertyName)
		{
			if (propertyName == nameof(Validator.HasValidationError))
			{
				ControlBindingHub.Refresh();
			}
		}

		public override IEnumerable<Template> ProcessTemplates()
		{
			// With no error the sequence is empty, so nothing is shown for the validator.
			if (Control.HasValidationError)
			{
				yield return new TemplateValidator()
				{
					TemplateName = Control.GetType().Name,
					Item = Control
				};
			}
		}


	}

	public class TemplateValidator : Template<Validator>
	{
	}
}
