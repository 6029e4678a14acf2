/*
 * A resource dictionary filled from its paired XAML, tagged by the Expose attribute as "CVVideo".
 */
using FieldForce.Controls;
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(ResourceDictionary), "CVVideo", true)]
    public partial class Video : ResourceDictionary
    {
        public Video()
        {
            // Loads the paired XAML markup into this dictionary's resources.
            InitializeComponent();
        }
    }
}
