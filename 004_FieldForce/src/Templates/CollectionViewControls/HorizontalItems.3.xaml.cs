#pragma warning disable RECS0145

namespace FieldForce.Templates.CollectionViewControls
{
    using Bindings = FieldForce.ControlBindings;
    using FieldForce.Controls;
    using FieldForce.Core;
    using FieldForce.Model.Header;
    using System.Net.Http;
    using FieldForce.Binding;
    using FieldForce.Model;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    /// <summary>
    ///   Templates for various types of build-in controling.
    /// </summary>
    [Expose(typeof(ResourceDictionary),"CVHorizontalItems",true)]
    public partial class HorizontalItems : ResourceDictionary
    {
    }
}
