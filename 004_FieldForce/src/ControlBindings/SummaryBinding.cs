/*
 * Chooses how a Summary control is shown, depending on the platform. On Android, iOS and UWP it
 * yields a renderer template: a LayoutRenderer that uses the control's Layout as its header, in
 * the branding's page foreground. On any other platform it yields a SummaryTemplate holding the
 * control. The template is built once and cached, so each later ProcessTemplates call returns that
 * same instance.
 */
using System.Collections.Generic;
using FieldForce.Controls;
using FieldForce.Templates;
using FieldForce.XamlControls;
using FieldForce.XamlControls.Renderers;
using Xamarin.Essentials;
using BrivaNix;
using Xamarin.Forms.Internals;
using Xamarin.Forms;
using FieldForce.Core;


namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(Summary))]
	public class SummaryBinding : ControlBinding<Summary>
	{
		/// <summary>
		/// Filled on the first ProcessTemplates call; later calls return it unchanged.
		/// </summary>
		private Template CachedTemplate { get; set; }

		public override IEnumerable<Template> ProcessTemplates()
		{
			switch (Device.RuntimePlatform)
			{
				case Device.Android:
				case Device.iOS:
				case Device.UWP:

						if(CachedTemplate == null)
						{

								CachedTemplate = new TemplateRenderer()
								{
										TemplateName = "Renderer",
										Item = new RendererTemplate()
										{
												Foreground = Control.Manager.Branding.PageForeground,
												Renderer = new LayoutRenderer()
												{
														HeaderLayout = Control.Layout
												}
										}

								};

						}

					break;

				default:
						if (CachedTemplate == null)
						{
								CachedTemplate = new SummaryTemplate()
								{
										TemplateName = "Summary",
										Item = Control
								};
						}
						break;
			}
			// Exactly one template is yielded per call, whichever branch built it.
			yield return CachedTemplate;
		}


	}

	public class TemplateRenderer : Template<RendererTemplate>
	{

		public TemplateRenderer()
		{
			TemplateName = "Renderer";
		}
	}
}
