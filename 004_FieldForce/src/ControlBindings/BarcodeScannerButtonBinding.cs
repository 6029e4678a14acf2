/*
 * Pairs BarcodeScannerButton with an empty template through SimpleBinding; inherited members do
 * all the work.
 */
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Templates;
using BrivaNix.Blockly;
using Xamarin.Forms;

namespace FieldForce.ControlBindings
{
    [Expose(typeof(ControlBinding), nameof(BarcodeScannerButton))]
    public class BarcodeScannerButtonBinding : SimpleBinding<BarcodeScannerButton, BarcodeScannerButtonTemplate>
    {

    }

    /// <summary>
    /// The template's type argument must match the control named in the binding above.
    /// </summary>
    public class BarcodeScannerButtonTemplate : Template<BarcodeScannerButton>
    {

    }
}
