using Xamarin.Forms;

namespace FieldForce.XamlControls.Renderers
{
    /// <summary>
    /// A form row drawn by Renderer in the Foreground colour.
    /// </summary>
    public class RendererTemplate
    {
        public Color Foreground { get; set; }

        public Renderer Renderer { get; set; }
    }
}
