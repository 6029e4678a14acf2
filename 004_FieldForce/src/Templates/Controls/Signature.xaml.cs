/*
 * Defines a resource dictionary whose entries come from its paired XAML markup, compiled at build
 * time and loaded when an instance is created.
 */
using FieldForce.Core;
using FieldForce.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SkiaSharp;
using SkiaSharp.Views.Forms;

namespace FieldForce.Templates.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Expose(typeof(ResourceDictionary), true)]
    public partial class Signature : ResourceDictionary
    {
        public Signature()
        {
            // Loads the compiled markup entries; without this call the dictionary holds none of
            // them.
            InitializeComponent();
        }
    }
}
