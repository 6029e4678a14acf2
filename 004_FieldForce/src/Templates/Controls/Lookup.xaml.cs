/*
 * Resource dictionary filled from XAML at construction; unlike the others, it has no Core.Expose
 * attribute.
 */
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.Controls
{
    public partial class Lookup : ResourceDictionary
    {
        public Lookup()
        {
            InitializeComponent();
        }
    }
}
