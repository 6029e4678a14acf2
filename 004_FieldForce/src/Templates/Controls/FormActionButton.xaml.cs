/*
 * Provides resources declared in XAML as a dictionary, with the markup compiled at build time.
 */
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.Controls
{
	[Expose ( typeof ( ResourceDictionary ), true ) ]
    [XamlCompilation ( XamlCompilationOptions.Compile )]
    public partial class FormActionButton : ResourceDictionary
    {
		public FormActionButton ( )
		{
			// Fills this dictionary with the resources declared in its XAML.
			InitializeComponent ( );
		}
	}
}
