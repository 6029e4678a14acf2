/*
 * A resource dictionary whose entries come from its paired XAML, loaded when constructed.
 */
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.ControlBindings;
using Xamarin.Forms;
using System.Runtime.CompilerServices;

namespace FieldForce.Templates.CollectionViewControls
{
	[Expose (typeof (ResourceDictionary), "CVFilesPicker", true)]
	public partial class FilesPicker : ResourceDictionary
	{
		public FilesPicker ()
		{
			// Fills the dictionary from XAML; without it, lookups find nothing.
			InitializeComponent ();
		}
	}
}
