/*
 * Binds a Text control to one TemplateText. The template name gets a "_Multi" suffix when the
 * control is multiline, so a Text control becomes "Text_Multi".
 */
using System.Collections.Generic;
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(Text))]
	public class TextBinding : ControlBinding<Text>
	{
		public override IEnumerable<Template> ProcessTemplates()
		{
			yield return new TemplateText()
			{
				TemplateName = Control.IsMultiline ? Control.GetType().Name + "_Multi" : Control.GetType().Name,
				Item = Control
			};
		}

		/// <summary>
		/// IsMultiline changes the template name, so the hub is asked to refresh.
		/// </summary>
		public override void OnPropertyChanged(string propertyName)
		{
			if (propertyName == nameof(Text.IsMultiline))
			{
				ControlBindingHub.Refresh();
			}
		}

	}

	public class TemplateText : Template<Text>
	{
	}

}
