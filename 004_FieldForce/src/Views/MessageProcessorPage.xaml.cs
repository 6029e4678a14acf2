/*
 * Code-behind for a XAML-defined page view derived from ViewBase, adding no logic of its own.
 */
using FieldForce.Pages;
using FieldForce.ViewModels;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(false)]
    public partial class MessageProcessorPage : ViewBase {
        public MessageProcessorPage() {
            // Builds the elements declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
