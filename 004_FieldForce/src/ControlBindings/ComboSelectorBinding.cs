/*
 * Pairs ComboSelector with an empty template through SimpleBinding, adding no members of its own.
 */
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Templates;
using BrivaNix.Blockly;
using Xamarin.Forms;

namespace FieldForce.ControlBindings
{
    [Expose(typeof(ControlBinding), nameof(ComboSelector))]
    public class ComboSelectorBinding : SimpleBinding<ComboSelector, ComboSelectorTemplate>
    {

    }

    /// <summary>
    /// Its type argument must match the control named in the binding above.
    /// </summary>
    public class ComboSelectorTemplate : Template<ComboSelector>
    {

    }
}
