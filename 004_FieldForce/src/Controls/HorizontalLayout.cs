using System.Linq;
using System.Threading.Tasks;
using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// A heading line: the text of its Label child with two buttons beside it, select all and
    /// select none, running the script actions of its first and second ScriptButton child.
    /// </summary>
    [Expose(typeof(Control))]
    public class HorizontalLayout : Control
    {
        public HorizontalLayout(Manager manager) : base(manager)
        {
        }

        protected override async Task InitialiseAsync()
        {
            var label = Definition.Elements("Label").Take(1);
            var scriptButtons = Definition.Elements("ScriptButton").Take(2);
            var controls = await LoadControlsAsync(MessageProcessor, Imdb, label.Concat(scriptButtons), Prefix);
            Label = controls.OfType<Label>().FirstOrDefault();
            var buttons = controls.OfType<ScriptButton>().ToArray();
            SelectAllScriptButton = buttons.ElementAtOrDefault(0);
            SelectNoneScriptButton = buttons.ElementAtOrDefault(1);
        }

        /// <summary>
        /// The Label child, whose Text is the heading.
        /// </summary>
        public new Label Label { get; private set; }

        public ScriptButton SelectAllScriptButton { get; private set; }

        public ScriptButton SelectNoneScriptButton { get; private set; }

        public override void Dispose()
        {
            Label?.Dispose();
            SelectAllScriptButton?.Dispose();
            SelectNoneScriptButton?.Dispose();
            base.Dispose();
        }
    }
}
