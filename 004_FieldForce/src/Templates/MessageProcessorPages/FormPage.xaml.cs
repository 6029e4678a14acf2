/*
 * A resource dictionary whose constructor fills it with the entries declared in its paired XAML.
 */
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Templates.MessageProcessorPages
{
    [Expose(typeof(Xamarin.Forms.ResourceDictionary), true)]
    public partial class FormPage : Xamarin.Forms.ResourceDictionary
    {
        public FormPage()
        {
            // Without this call the dictionary stays empty, so lookups into it would find nothing.
            this.InitializeComponent();
        }
    }
}
