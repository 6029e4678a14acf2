/*
 * Code-behind for a Xamarin.Forms page deriving from ViewBase, with its XAML compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.ViewModels;
using BrivaNix;
using ExecutionEngine;
using FieldForce.Core;

namespace FieldForce.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SafeMode : ViewBase
    {
        public SafeMode()
        {
            // Builds the XAML-declared controls; named elements stay null until this call runs.
            InitializeComponent();
        }

    }
}
