/*
 * Binds a container control by binding each of its child controls against the same hub and
 * concatenating their templates; the container adds no template of its own. When Controls is
 * replaced, the old child bindings are disposed and new ones built before a refresh.
 */
using System.Collections.Generic;
using FieldForce.Core;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), "Dynamic")]
	public class DynamicBinding : ControlBinding<Controls.Dynamic>
	{
		public override void Initialise()
		{
			UpdateControlBindings();
		}

        void UpdateControlBindings()
		{
			// Disposing first detaches the old children's handlers, so replaced children stop
			// triggering refreshes.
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
				case nameof(Control.Controls):

					UpdateControlBindings();
					
					ControlBindingHub.Refresh();
					break;
			}

		}

		public override IEnumerable<Templates.Template> ProcessTemplates()
		{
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
