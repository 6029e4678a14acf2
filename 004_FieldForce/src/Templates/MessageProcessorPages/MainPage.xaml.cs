/*
 * Defines a Xamarin.Forms resource dictionary whose entries come from its paired XAML, compiled at
 * build time and tagged through Expose as a ResourceDictionary.
 */
using ExecutionEngine;
using FieldForce.Core;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.Templates;
using FieldForce.XamlControls;

namespace FieldForce.Templates.MessageProcessorPages
{
    /// <summary>
    /// A basic message processor template
    /// </summary>
    [Expose( typeof(ResourceDictionary), true )]
    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class MainPage : ResourceDictionary
    {
        public MainPage()
        {
            // Loads the compiled XAML entries into this dictionary; without this call it stays
            // empty.
            InitializeComponent();
        }
    }
}
