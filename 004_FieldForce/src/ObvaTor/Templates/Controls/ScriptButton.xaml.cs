/*
 * A resource dictionary whose entries come from its paired XAML markup, tagged with the Expose
 * attribute for ResourceDictionary.
 */
using System.Xml.Serialization;
using ObvaTor.Core;
using ObvaTor.XamlControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ObvaTor.Templates.Controls
{
    [Expose(typeof(ResourceDictionary), true)]
    public partial class ScriptButton : ResourceDictionary
    {
        public ScriptButton()
        {
            // Loads the XAML-defined resources into this dictionary; skipping it leaves the
            // dictionary empty.
            InitializeComponent();
        }
    }
}
