using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

using FieldForce.ControlBindings;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Effects;
using FieldForce.XamlControls;
using FieldForce.Model;

namespace FieldForce.Templates.CollectionViewControls 
{
    [Expose (typeof(ResourceDictionary), "CVText_Multi", true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Text_Multi : ResourceDictionary 
    {
        /// <summary>
        /// The height of these controls must be fixed,
        /// because the Editor control does not respond well to size changes.
        /// </summary>
        public Text_Multi()
		{
            // Loads the compiled XAML so this dictionary holds the "Text_Multi" DataTemplate;
            // without this call the dictionary stays empty and lookups by that key fail.
            InitializeComponent();
        }
    }
}
