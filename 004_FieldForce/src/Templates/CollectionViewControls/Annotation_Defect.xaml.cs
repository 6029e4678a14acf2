using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.XamlControls;

using FieldForce.Core;
using FieldForce.ControlBindings;

namespace FieldForce.Templates.CollectionViewControls
{
	/// <summary>
	/// XAML Class for the Annotation CollectionView Layout
	/// </summary>
	[Expose( typeof( ResourceDictionary ), "CVAnnotation_Defect", true )]
	[XamlCompilation( XamlCompilationOptions.Compile )]
	public partial class Annotation_Defect : ResourceDictionary
	{
		/// <summary>
		/// XAML Component Initializer
		/// </summary>
		public Annotation_Defect()
		{
			// Loads the compiled XAML and adds the "Annotation_Defect" template; without this call
			// the dictionary stays empty.
			InitializeComponent();
		}
	}
}
