/*
 * Backs a XAML resource dictionary, loading the entries declared in its paired markup when an
 * instance is constructed.
 */
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.XamlControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Constraint = Xamarin.Forms.Constraint;

namespace FieldForce.Templates.CollectionViewControls
{
   [Expose(typeof(ResourceDictionary), "CVQRViewer", true)]
   public partial class QRViewer : ResourceDictionary
   {
      public QRViewer()
      {
         // Loads the entries declared in the XAML; without this call the dictionary stays empty.
         InitializeComponent();
      }
   }
}
