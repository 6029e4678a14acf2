/*
 * A resource dictionary whose entries are defined in its paired XAML and loaded by the
 * constructor.
 */
using FieldForce.Core;

using Xamarin.Forms;

namespace FieldForce.Templates.Controls
{
  [Expose(typeof(ResourceDictionary), true)]
  public partial class MissingControl 
    : ResourceDictionary
  {
    public MissingControl()
    {
      InitializeComponent();
    }
  }
}
