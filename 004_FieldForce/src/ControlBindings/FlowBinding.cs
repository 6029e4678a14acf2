/*
 * Like the dynamic container, binds each child control against the shared hub and flattens their
 * templates, but also honours the flow's visibility. A hidden flow yields nothing while its child
 * bindings stay in place. Toggling IsVisible therefore only needs a refresh, whereas replacing
 * Controls rebuilds the child bindings first.
 */
using System.Collections.Generic;
using System.Linq;
using FieldForce.Controls;
using FieldForce.Core;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), "Flow")]
	public class FlowBinding : ControlBinding<Controls.Flow>
	{
		public override void Initialise()
		{
			UpdateControlBindings();
		}

		void UpdateControlBindings()
		{
			if (ControlBindings != null)
			{
				foreach (var c in ControlBindings)
					c.Dispose();
			}

			var bindings = new List<ControlBinding>();

			if (Control.Controls != null)
			{
				foreach (var c in Control.Controls)
				{
					bindings.Add(Load(ControlBindingHub, c));
				}
			}

			ControlBindings = bindings.ToArray();
		}

		public ControlBinding[] ControlBindings { get; set; }

		public override void OnPropertyChanged(string propertyName)
		{
			switch (propertyName)
			{
				case nameof(Control.IsVisible):
					ControlBindingHub.Refresh();
					break;
				case nameof(Control.Controls):

					UpdateControlBindings();
					
					ControlBindingHub.Refresh();
					break;
			}

		}

		public override IEnumerable<Templates.Template> ProcessTemplates()
		{
			// Checked at enumeration time, so the result reflects visibility at the moment the hub
			// refreshes.
			if (!Control.IsVisible)
				yield break;

			if (ControlBindings != null)
			{
				foreach (var binding in ControlBindings)
				{
					foreach (var template in binding.ProcessTemplates())
						yield return template;
				}
			}
		}
	}
}
