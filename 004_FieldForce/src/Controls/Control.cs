using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml.Linq;
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.MessageProcessors;
using FieldForce.Model;

namespace FieldForce.Controls
{
    /// <summary>
    /// A control of a form: the class registered with [Expose(typeof(Control))] under its XML
    /// element's name, reading its Definition in Initialise.
    /// </summary>
    public abstract class Control : BindableBase
    {
        public MessageProcessor MessageProcessor { get; private set; }

        public XElement Definition { get; private set; }

        protected virtual void Initialise()
        {
        }

        /// <summary>
        /// The controls of the definitions, in order; elements that name no control are skipped.
        /// </summary>
        public static Task<Control[]> LoadControlsAsync(MessageProcessor messageProcessor, Imdb imdb, IEnumerable<XElement> definitions, string prefix)
        {
            var controls = new List<Control>();
            foreach (var definition in definitions)
            {
                var control = Container.Resolve<Control>(definition.Name.LocalName);
                if (control == null)
                    continue;
                control.MessageProcessor = messageProcessor;
                control.Imdb = imdb;
                control.Prefix = prefix;
                control.Definition = definition;
                control.Initialise();
                controls.Add(control);
            }
            return Task.FromResult(controls.ToArray());
        }
    }
}
