/*
 * A single control class registered under each of the control names listed below; Initialise
 * stores the definition element's local name in ControlName, so each instance reports which of
 * those names it was created for.
 */
using FieldForce.Core;

namespace FieldForce.Controls
{
    [Expose(typeof(Control), "CsvImporter")]
    [Expose(typeof(Control), "FileLauncher")]
    [Expose(typeof(Control), "FilterSelector")]
    [Expose(typeof(Control), "LicenceManager")]
    [Expose(typeof(Control), "Map")]
    [Expose(typeof(Control), "MessageList")]
    [Expose(typeof(Control), "Section")]
    [Expose(typeof(Control), "Slider")]
    [Expose(typeof(Control), "SteertrakAxle")]
    [Expose(typeof(Control), "VQSDMM")]
    public class MissingControl : Control
    {
        public MissingControl(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            ControlName = Definition.Name.LocalName;
        }

        public string ControlName { get; set; }
    }
}
