using System.CodeDom.Compiler;
using System.Reflection;
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace FieldForce.Templates.CollectionViewControls {

	/// <summary>
	///  Resource dictionary holding the "HorizontalItems" data template.
	/// </summary>
	[Expose(typeof(ResourceDictionary), "CVHorizontalItems", true)]
	[XamlFilePath("Templates\\CollectionViewControls\\HorizontalItems.xaml")]
	public partial class HorizontalItems : ResourceDictionary {
		public HorizontalItems() => InitializeComponent();

		[GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private void InitializeComponent() {
			if (ResourceLoader.IsEnabled && ResourceLoader.CanProvideContentFor(new ResourceLoader.ResourceLoadingQuery { AssemblyName = typeof(HorizontalItems).GetTypeInfo().Assembly.GetName(), ResourcePath = "Templates/CollectionViewControls/HorizontalItems.xaml", Instance = this })) __InitComponentRuntime();

			else if (XamlLoader.XamlFileProvider?.Invoke(GetType()) is object target) __InitComponentRuntime();

			else {
				Xamarin.Forms.DataTemplate HorizontalItems = new Xamarin.Forms.DataTemplate();
				Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(HorizontalItems, new System.Uri("Templates\\CollectionViewControls\\HorizontalItems.xaml;assembly=" + "FieldForce", System.UriKind.Relative), 8, 6);
				Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(this, new System.Uri("Templates\\CollectionViewControls\\HorizontalItems.xaml;assembly=" + "FieldForce", System.UriKind.Relative), 2, 2);
				var nameScope = new NameScope();
				var templateState = new CardTemplateLoader { parentValues = new object[] { HorizontalItems, this }, root = this };
				((IDataTemplate)HorizontalItems).LoadTemplate = templateState.LoadDataTemplate;
				Add("HorizontalItems", HorizontalItems);
			}
		}

		private void __InitComponentRuntime() => this.LoadFromXaml(typeof(HorizontalItems));

		private sealed partial class CardTemplateLoader {
			internal object[] parentValues;
			internal HorizontalItems root;
		}
	}
}
