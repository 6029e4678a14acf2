/*
 * Picks a DataTemplate for each collection item from its TemplateName. It looks for a resource
 * dictionary resolved from the Container under "CV" plus that name, and falls back to the
 * "CVFallback" dictionary. Within the chosen dictionary it uses the entry named after the
 * template, or else the "Fallback" entry. A nested template type builds a stack layout holding one
 * button, wired to the item's open command and branding colours.
 */
using FieldForce.ControlBindings;
using FieldForce.Core;
using FieldForce.XamlControls;
using Xamarin.Forms;

namespace FieldForce.Templates
{
	public class CollectionViewDataTemplateSelector : DataTemplateSelector
	{
		DataTemplate ItemDataTemplate { get; set; }

		DataTemplate ContextHeightTemplate { get; set; }

		DataTemplate LabelTemplate { get; set; }

		protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
		{
			// Every item must be a Template; any other type makes this cast throw.
			var template = (Template)item;
			// For example, TemplateName "Photo" looks for a dictionary named "CVPhoto"; if none
			// resolves, the shared "CVFallback" dictionary is used instead.
			var dictionary = Container.Resolve<ResourceDictionary>("CV" + template.TemplateName) ?? Container.Resolve<ResourceDictionary>("CVFallback");
            var dataTemplate = (dictionary?.TryGetValue(template.TemplateName ?? "") as DataTemplate) ?? dictionary?["Fallback"] as DataTemplate;
            return dataTemplate;
        }

		DataTemplate BuildDataTemplate(System.Func<View> buildAction)
		{
			return new DataTemplate(() => buildAction.Invoke());
		}

		public class ItemsItemDataTemplate : DataTemplate
		{
			/// <summary>
			/// The item is captured, so each time the template creates content it builds a new view
			/// for that same item.
			/// </summary>
			public ItemsItemDataTemplate(Item item) : base(() => CreateDataTemplate(item))
			{
			}

			static View CreateDataTemplate(Item item)
			{
				var layout = new StackLayout();
				layout.Children.Add(new LayoutCanvasButton
				{
					Command = item.Items.OpenItemCommand,
					CommandParameter = item.Layout,
					HeaderLayout = item.Layout,
					Background = item.Items.Manager.Branding.ItemBackground,
					Foreground = item.Items.Manager.Branding.ItemForeground,
					HighlightBackground = item.Items.Manager.Branding.HighlightBackground,
					HighlightForeground = item.Items.Manager.Branding.HighlightForeground,
					Margin = new Thickness(6, 3)
				});
				return layout;
			}
		}
	}
}
