/*
 * Produces a single template for a display-form button, shaped by platform. On Android and iOS it
 * builds a button renderer from branding colours and the control's command, wrapping a layout
 * renderer of the control's header layout. On other platforms it passes the control itself to a
 * "DisplayFormButton" template.
 */
using System.Collections.Generic;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Model.Header;
using FieldForce.Templates;
using FieldForce.XamlControls.Renderers;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), "DisplayFormButton")]
	public class DisplayFormButtonBinding : ControlBinding<DisplayFormButton>
	{
		public override IEnumerable<Template> ProcessTemplates()
		{
			switch (Device.RuntimePlatform)
			{
				case Device.Android:
				case Device.iOS:
					// Colours are read when the template is built. This binding overrides no
					// property-change handler, so later branding or layout changes don't refresh
					// the hub from here.
					yield return new TemplateRenderer
					{
						TemplateName = "Renderer",
						Item = new RendererTemplate
						{
							Foreground = Control.Manager.Branding.PageForeground,
							Renderer = new ButtonRenderer
							{
								ItemBackground = Control.Manager.Branding.ItemBackground.ToSKColor(),
								ItemForeground = Control.Manager.Branding.ItemForeground.ToSKColor(),
								HighlightBackground = Control.Manager.Branding.HighlightBackground.ToSKColor(),
								HighlightForeground = Control.Manager.Branding.HighlightForeground.ToSKColor(),
								Command = Control.DisplayFormCommand,
								Renderer = new LayoutRenderer
								{
									HeaderLayout = Control.Layout,
									Margin=new Xamarin.Forms.Thickness(6)
								}
							}
						}
					};

					break;
				default:
					yield return new DisplayFormButtonTemplate { TemplateName = "DisplayFormButton", Item = Control };
					break;

			}
		}
	}
}
