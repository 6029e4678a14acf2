using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(ResourceDictionary), "CVLanleniaObservation", true)]
    public partial class LanleniaObservation : ResourceDictionary
    {
        public LanleniaObservation()
        {
            // Loads the XAML; without it the LanleniaObservation template never exists.
            InitializeComponent();
        }
    }
}
