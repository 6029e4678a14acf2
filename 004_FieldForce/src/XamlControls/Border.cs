/*
 * A view with no content or behaviour of its own.
 */
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    public class Border : Xamarin.Forms.View
    {
        public Border()
        {

        }
    }
}
