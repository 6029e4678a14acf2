/*
 * Defines a resource dictionary whose entries come from paired XAML markup, loaded at
 * construction.
 */
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.MessageProcessors
{
    [Expose(typeof(ResourceDictionary), true)]
    public partial class AttachmentsMessageProcessor : ResourceDictionary
    {
        public AttachmentsMessageProcessor()
        {
            // Without this call the XAML-declared resources are never added, leaving the
            // dictionary empty.
            InitializeComponent();
        }
    }
}
