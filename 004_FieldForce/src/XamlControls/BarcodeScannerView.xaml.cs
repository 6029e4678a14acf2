/*
 * Declares a class whose only member is an empty constructor.
 */
namespace FieldForce.XamlControls;

using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

public class BarcodeScannerView
{
    public BarcodeScannerView()
    {
    }
}
