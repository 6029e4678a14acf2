/*
 * Pairs ComboMessage with an empty template through SimpleBinding; all members are inherited.
 */
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Templates;
using BrivaNix.Blockly;
using Xamarin.Forms;

namespace FieldForce.ControlBindings
{
    /// <summary>
    /// nameof gives the string "ComboMessage", so renaming the control changes the exposed name.
    /// </summary>
    [Expose(typeof(ControlBinding), nameof(ComboMessage))]
    public class ComboMessageBinding : SimpleBinding<ComboMessage, ComboMessageTemplate>
    {

    }

    public class ComboMessageTemplate : Template<ComboMessage>
    {

    }
}
