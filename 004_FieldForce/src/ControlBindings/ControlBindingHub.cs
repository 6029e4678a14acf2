/*
 * Holds one binding per top-level control and rebuilds a flat template list from them. Update
 * creates the bindings and triggers a refresh, and bindings also call Refresh when their control
 * changes. Each run gathers the bindings' templates in order, optionally appends a 400-high
 * spacer, and publishes the result to Templates on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Templates;
using FieldForce.XamlControls.Renderers;
using Xamarin.Forms.Xaml;

namespace FieldForce.ControlBindings
{
	public class ControlBindingHub : NotifyBase
	{
		public ControlBindingHub(Manager manager)
		{
			Manager = manager;

			Templates = new System.Collections.ObjectModel.ObservableCollection<Template>();

			RefreshProcessor = new Processor(Manager, OnRefresh, 1);
		}

		Processor RefreshProcessor { get; }

		Manager Manager { get; }

		public ControlBinding[] ControlBindings { get; set; }

		public bool SuppressSpacer { get; set; }

		/// <summary>
		/// Bindings are created in control order, so template order follows the controls array.
		/// </summary>
		public void Update(Control[] controls, bool suppressSpacer)
		{
			ControlBindings = controls.Select(c => ControlBinding.Load(this, c)).ToArray();

			SuppressSpacer = suppressSpacer;

			Refresh();
		}

		public void Refresh()
		{
			RefreshProcessor.Trigger();
		}

		async Task OnRefresh(CancellationToken arg)
		{
			var templates = new List<Template>();

			// Enumerating here is what actually runs each binding's lazy ProcessTemplates.
			foreach (var b in ControlBindings)
			{
				templates.AddRange(b.ProcessTemplates());
			}

			if (!SuppressSpacer)
			{
				// add a "virtual" big renderer, which will "prefill" when the keyboard appears
				switch (Xamarin.Forms.Device.RuntimePlatform)
				{
					case Xamarin.Forms.Device.Android:
					case Xamarin.Forms.Device.iOS:
						// A single 400-pixel grid row with no child renderers; unlike the other
						// branch, no TemplateName is set on this one.
						templates.Add(new TemplateRenderer { Item = new RendererTemplate { Renderer = new GridRenderer { Rows = new GridRenderer.LayoutDefinition[] { new GridRenderer.LayoutDefinition{ Unit = Model.Header.Unit.Pixel, Value = 400 } }, Renderers = new Renderer[]{ } } } });
						break;
					default:
						templates.Add(new TemplateContextHeight { TemplateName = "ContextHeight", Item=400 });
						break;
				}
			}

			// The swap goes through Manager onto the main thread; the new value is whatever
			// MergeOrReplace returns for the old collection and the new list.
			await Manager.BeginInvokeOnMainThreadAsync(() => this.Templates = Templates.MergeOrReplace(templates));

		}

		System.Collections.ObjectModel.ObservableCollection<Template> _templates;
		public System.Collections.ObjectModel.ObservableCollection<Template> Templates
		{
			get => _templates;
			set => SetProperty(ref _templates, value);
		}
	}
}
