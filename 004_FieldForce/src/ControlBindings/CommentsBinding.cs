/*
 * Pairs the Comments control with an empty template through SimpleBinding; all members are
 * inherited.
 */
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Templates;
using BrivaNix.Blockly;
using Xamarin.Forms;

namespace FieldForce.ControlBindings
{
    /// <summary>
    /// nameof yields "Comments", the name passed to Expose for this binding.
    /// </summary>
    [Expose(typeof(ControlBinding), nameof(Comments))]
    public class CommentsBinding : SimpleBinding<Comments, CommentsTemplate>
    {

    }

    public class CommentsTemplate : Template<Comments>
    {

    }
}
