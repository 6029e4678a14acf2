/*
 * A XAML-compiled resource dictionary whose constructor loads the resources declared in its paired
 * markup.
 */
using FieldForce.ControlBindings;
using FieldForce.Core;
using FieldForce.XamlControls.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(ResourceDictionary), "CVRenderer", true), XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Renderer : ResourceDictionary
    {
        public Renderer()
        {
            // Without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
