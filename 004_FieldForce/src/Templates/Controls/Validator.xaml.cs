/*
 * Code-behind for a XAML-defined resource dictionary; it adds no logic of its own.
 */
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.Controls
{
    [Expose(typeof(ResourceDictionary), true)]
    public partial class Validator : ResourceDictionary
    {
        public Validator()
        {
            // Loads the markup's entries; without this call the dictionary has none of them.
            InitializeComponent();
        }
    }
}
