/*
 * Shows a TransferView through TemplateTransferView only while it is uploading or sending. When
 * neither flag is set, it yields an empty sequence.
 */
using System.Collections.Generic;
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(TransferView))]
	public class TransferViewBinding : ControlBinding<TransferView>
	{
		public override IEnumerable<Template> ProcessTemplates()
		{
			// IsUploading is checked first, so when both are set the plain type name wins; sending
			// alone adds "_Sending".
			if (Control.IsUploading)
			{
				yield return new TemplateTransferView()
				{
					TemplateName = Control.GetType().Name,
					Item = Control
				};
			}
			else if (Control.IsSending)
			{
				yield return new TemplateTransferView()
				{
					TemplateName = Control.GetType().Name + "_Sending",
					Item = Control
				};
			}
		}

		/// <summary>
		/// Either flag decides which template, if any, is yielded, so a change to either one
		/// triggers a hub refresh.
		/// </summary>
		public override void OnPropertyChanged(string propertyName)
		{
			if (propertyName == nameof(Control.IsUploading) || propertyName == nameof(Control.IsSending))
			{
				ControlBindingHub.Refresh();
			}
		}

	}

	public class TemplateTransferView : Template<TransferView>
	{
	}

}
