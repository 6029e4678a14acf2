/*
 * Binds the CheckBox control to an empty template; both classes only close their generic bases.
 */
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Templates;
using BrivaNix.Blockly;

namespace FieldForce.ControlBindings
{
    /// <summary>
    /// nameof yields "CheckBox", the name this binding is exposed under.
    /// </summary>
    [Expose(typeof(ControlBinding), nameof(CheckBox))]
    public class CheckBoxBinding : SimpleBinding<CheckBox, CheckBoxTemplate>
    {

    }

    public class CheckBoxTemplate : Template<CheckBox>
    {

    }
}
