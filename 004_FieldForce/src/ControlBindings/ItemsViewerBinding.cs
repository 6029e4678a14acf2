using System;
using System.Collections.Generic;
using System.Linq;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Templates;

namespace FieldForce.ControlBindings
{
	/// <summary>
	/// The rows of an ItemsViewer: its header ("ItemsViewer"), then for each item a bar with its
	/// delete button ("ItemsViewer_IterationHeader", left out while the viewer only displays) and
	/// the rows of the item's controls, whose bindings share this hub; the names start with the
	/// control's runtime type name.
	/// </summary>
	[Expose(typeof(ControlBinding), nameof(ItemsViewer))]
	public class ItemsViewerBinding : ControlBinding<ItemsViewer>
	{
		readonly Dictionary<ItemsViewer.Iteration, ControlBinding[]> _controlBindings = new Dictionary<ItemsViewer.Iteration, ControlBinding[]>();

		public override void Initialise()
		{
			UpdateControlBindings();
		}

		/// <summary>
		/// The bindings of the items gone are disposed; the new items' are made.
		/// </summary>
		void UpdateControlBindings()
		{
			var iterations = Control.Iterations;
			foreach (var gone in _controlBindings.Keys.Except(iterations).ToArray())
			{
				foreach (var binding in _controlBindings[gone])
					binding.Dispose();
				_controlBindings.Remove(gone);
			}
			foreach (var iteration in iterations.Where(i => !_controlBindings.ContainsKey(i)))
				_controlBindings[iteration] = iteration.Controls.Select(c => Load(ControlBindingHub, c)).ToArray();
		}

		public override void OnPropertyChanged(string propertyName)
		{
			switch (propertyName)
			{
				case nameof(Control.Iterations):
					UpdateControlBindings();
					ControlBindingHub.Refresh();
					break;
			}
		}

		public override IEnumerable<Template> ProcessTemplates()
		{
			var name = Control.GetType().Name;
			yield return new TemplateItemsViewer { TemplateName = name, Item = Control };
			foreach (var iteration in Control.Iterations)
			{
				if (!Control.IsDisplay)
					yield return new TemplateItemsViewerIteration { TemplateName = name + "_IterationHeader", Item = new ItemsViewerIteration { ItemsViewer = Control, Iteration = iteration } };
				if (!_controlBindings.TryGetValue(iteration, out var bindings))
					continue;
				foreach (var binding in bindings)
				{
					foreach (var template in binding.ProcessTemplates())
						yield return template;
				}
			}
		}

		public override void Dispose()
		{
			foreach (var binding in _controlBindings.Values.SelectMany(b => b))
				binding.Dispose();
			_controlBindings.Clear();
			base.Dispose();
		}
	}

	public class TemplateItemsViewer : Template<ItemsViewer>
	{
	}

	public class TemplateItemsViewerIteration : Template<ItemsViewerIteration>
	{
	}

	/// <summary>
	/// The bar above an item of an ItemsViewer. Equal when both members are the same, so that a
	/// bar made again for the same item keeps its view.
	/// </summary>
	public class ItemsViewerIteration : IEquatable<ItemsViewerIteration>
	{
		public ItemsViewer ItemsViewer { get; set; }

		public ItemsViewer.Iteration Iteration { get; set; }

		public override bool Equals(object obj) => Equals(obj as ItemsViewerIteration);

		public bool Equals(ItemsViewerIteration other) => other != null && ItemsViewer == other.ItemsViewer && Iteration == other.Iteration;

		public override int GetHashCode() => (ItemsViewer, Iteration).GetHashCode();
	}
}
