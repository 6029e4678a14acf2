/*
 * A ResourceDictionary filled from its paired XAML file when constructed.
 */
using FieldForce.Core;

using Xamarin.Forms;

namespace FieldForce.Templates.Controls
{
    [Expose(typeof(ResourceDictionary), true)]
    public partial class BankChecker : ResourceDictionary
    {
        public BankChecker()
        {
            // Loads the XAML-declared resources into this dictionary.
            InitializeComponent();
        }
    }
}
