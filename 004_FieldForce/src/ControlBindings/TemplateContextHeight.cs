/*
 * Template carrying a plain integer, which the control hub fills with a 400 height.
 */
using FieldForce.Controls;
using FieldForce.Templates;
using FieldForce.XamlControls.Renderers;

namespace FieldForce.ControlBindings
{
    public class TemplateContextHeight:Template<int>
    {
    }
}
