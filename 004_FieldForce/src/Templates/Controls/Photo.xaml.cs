/*
 * A Xamarin.Forms resource dictionary whose constructor fills itself from the entries declared in
 * its paired XAML markup.
 */
using Xamarin.Forms;
using SkiaSharp;
using System.Security.Authentication;
using Xamarin.Essentials;
using BrivaNix;
using FormsService.Rest.ServiceModel;
using FieldForce.XamlControls;
using FieldForce.Core;

namespace FieldForce.Templates.Controls
{
    [Expose(typeof(Xamarin.Forms.ResourceDictionary), true)]
    public partial class Photo : ResourceDictionary
    {

        public Photo()
        {

            // Loads the XAML-declared entries into this dictionary; without this call, the
            // dictionary stays empty of them.
            InitializeComponent();

        }

    }

}
