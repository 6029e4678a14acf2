/*
 * Code-behind for a XAML resource dictionary whose resources come from its paired markup.
 */
using System.Timers;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using FieldForce.Core;
using FieldForce.Model;
using System.ServiceModel.Channels;
using Newtonsoft.Json.Linq;


namespace FieldForce.Templates.EFolderActions
{
    [FieldForce.Core.Expose(typeof(Xamarin.Forms.ResourceDictionary), true)]
    public partial class FormAction : ResourceDictionary
    {
		public FormAction()
        {
			// Loads the markup's resources; without this call the dictionary stays empty.
			InitializeComponent();
        }
    }
}
