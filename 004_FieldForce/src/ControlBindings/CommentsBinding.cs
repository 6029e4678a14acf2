using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.DesignObjects;
using FieldForce.Extensions;
using FieldForce.Resolvers;
using FieldForce.Templates;
using Syncfusion.XlsIO;
using BrivaNix.Blockly;
using Xamarin.Forms;
using static FieldForce.Configurations;
using static FieldForce.Constants;

namespace FieldForce.ControlBindings
{
    /// <summary>
    /// The key is nameof(Comments), which refers to the control type; renaming that type changes
    /// the registered name.
    /// </summary>
    [Expose(typeof(ControlBinding), nameof(Comments))]
    public class CommentsBinding : SimpleBinding<Comments, CommentsTemplate>
    {

    }

    /// <summary>
    /// Adds nothing over Template&lt;Comments&gt;; the base class does all the rendering.
    /// </summary>
    public class CommentsTemplate : Template<Comments>
    {

    }
}
