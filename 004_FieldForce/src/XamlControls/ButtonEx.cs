using FieldForce.Model;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// The login page's button, carrying the branding for a platform renderer; a plain Button here.
    /// </summary>
    public class ButtonEx : Button
    {
        public static readonly BindableProperty BrandingProperty = BindableProperty.Create(nameof(Branding), typeof(Branding), typeof(ButtonEx));

        public Branding Branding
        {
            get => (Branding)GetValue(BrandingProperty);
            set => SetValue(BrandingProperty, value);
        }
    }
}
