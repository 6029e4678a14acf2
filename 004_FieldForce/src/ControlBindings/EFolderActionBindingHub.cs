/*
 * Runs the same refresh pipeline as the control hub, but for folder actions. Update builds one
 * binding per action in order and triggers the Processor. OnRefresh concatenates every binding's
 * templates and publishes them to Templates on the main thread. Unlike the control hub, it adds no
 * spacer template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FieldForce.Core;
using FieldForce.EFolderActions;
using FieldForce.Templates;
using FieldForce.XamlControls.Renderers;
using Xamarin.Forms.Xaml;

namespace FieldForce.ControlBindings
{
	public class EFolderActionBindingHub:NotifyBase
	{
		public EFolderActionBindingHub(Manager manager)
		{
			Manager = manager;

			Templates = new System.Collections.ObjectModel.ObservableCollection<Template>();

			RefreshProcessor = new Processor(Manager, OnRefresh, 1);
		}

		Processor RefreshProcessor { get; }

		Manager Manager { get; }

		public EFolderActionBinding[] EFolderActionBindings { get; set; }

		public void Update(EFolderAction[] eFolderActions)
		{
			EFolderActionBindings = eFolderActions.Select(c => EFolderActionBinding.Load(this, c)).ToArray();

			Refresh();
		}

		public void Refresh()
		{
			RefreshProcessor.Trigger();
		}

		/// <summary>
		/// Each run rebuilds the full list from every binding, not only the one that changed.
		/// </summary>
		async Task OnRefresh(CancellationToken arg)
		{
			var templates = new List<Template>();

			foreach (var b in EFolderActionBindings)
			{
				templates.AddRange(b.ProcessTemplates());
			}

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
