/*
 * Backs a XAML resource dictionary; constructing it loads the resources declared in the paired
 * markup.
 */
using Xamarin.Forms;
using FieldForce.Core;

namespace FieldForce.Templates.MessageProcessors
{
    [Expose(typeof(ResourceDictionary),true)]
    public partial class ItemsMessageProcessor : ResourceDictionary
    {
        /// <summary>
        /// InitializeComponent loads the paired XAML; without it the dictionary stays empty.
        /// </summary>
        public ItemsMessageProcessor () =>
            InitializeComponent ();
    }
}
