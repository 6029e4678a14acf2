/*
 * Chooses an item's DataTemplate by the item's type name. If that fails, it falls back to a
 * "Fallback" dictionary or a "Fallback" entry.
 */
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates
{
    public class ResolvingDataTemplateSelector : DataTemplateSelector
    {
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // A null item throws here, because GetType is called on it.
            var key = item.GetType().Name;
            var dictionary = Container.Resolve<ResourceDictionary>(key) ?? Container.Resolve<ResourceDictionary>("Fallback");
            var dataTemplate = (dictionary?.TryGetValue(key) as DataTemplate) ?? dictionary?["Fallback"] as DataTemplate;
            return dataTemplate;
        }
    }

    /// <summary>
    /// Carries the name that CollectionViewDataTemplateSelector uses to choose a template.
    /// </summary>
    public class Template
    {
        public string TemplateName { get; set; }
    }
}
