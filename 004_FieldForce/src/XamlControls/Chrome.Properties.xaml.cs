/*
 * Declares the bindable properties through which a Chrome view receives its content views, title,
 * image, flags, commands and a Manager from XAML or bindings. Every property defaults to two-way
 * binding, so values set on the view flow back to the bound source. Some properties carry change
 * callbacks that call instance methods on the Chrome, which react by updating or animating. The
 * rest only store values for bindings to read. The callbacks ignore the old and new values and
 * leave the work to the called method.
 */
using FieldForce.Core;
using FieldForce.Model;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.XamlControls
{
	public partial class Chrome : ContentView
	{
		public static readonly BindableProperty IsCollapsedProperty =
			BindableProperty.Create(nameof(IsCollapsed), typeof(bool), typeof(Chrome), false, BindingMode.TwoWay);

		public static readonly BindableProperty ShowMenuButtonProperty =
			BindableProperty.Create(nameof(ShowMenuButton), typeof(bool), typeof(Chrome), false, BindingMode.TwoWay);

		/// <summary>
		/// The 1200.0 default is a double literal because the default must match the declared
		/// double type; an int literal would fail when the property is created.
		/// </summary>
		public static readonly BindableProperty SnapWidthProperty =
			BindableProperty.Create(nameof(SnapWidth), typeof(double), typeof(Chrome), 1200.0, BindingMode.TwoWay);

		public static readonly BindableProperty ContextHeightProperty =
			BindableProperty.Create(nameof(ContextHeight), typeof(double), typeof(Chrome), 0.0, BindingMode.TwoWay);

		/// <summary>
		/// The command slots default to null and have no callbacks, so assigning one only stores it
		/// for bindings to read.
		/// </summary>
		public static readonly BindableProperty ToggleCommandProperty =
			BindableProperty.Create(nameof(ToggleCommand), typeof(System.Windows.Input.ICommand), typeof(Chrome), null, BindingMode.TwoWay);

		public static readonly BindableProperty ToggleInfoCommandProperty =
			BindableProperty.Create(nameof(ToggleInfoCommand), typeof(System.Windows.Input.ICommand), typeof(Chrome), null, BindingMode.TwoWay);

		public static readonly BindableProperty SyncCommandProperty =
			BindableProperty.Create(nameof(SyncCommand), typeof(System.Windows.Input.ICommand), typeof(Chrome), null, BindingMode.TwoWay);

		/// <summary>
		/// Each View slot (Main, Menu, Context, Footer, Info) calls its own handler on change.
		/// Xamarin.Forms runs a callback only when the stored value changes, not for the initial
		/// null default.
		/// </summary>
		public static readonly BindableProperty MainProperty =
			BindableProperty.Create(nameof(Main), typeof(View), typeof(Chrome), null, BindingMode.TwoWay, propertyChanged: (s, o, n) => s.Cast<Chrome>().OnMainChanged());

		public static readonly BindableProperty MenuProperty =
			BindableProperty.Create(nameof(Menu), typeof(View), typeof(Chrome), null, BindingMode.TwoWay, propertyChanged: (s, o, n) => s.Cast<Chrome>().OnMenuChanged());

		public static readonly BindableProperty ContextProperty =
			BindableProperty.Create(nameof(Context), typeof(View), typeof(Chrome), null, BindingMode.TwoWay, propertyChanged: (s, o, n) => s.Cast<Chrome>().OnContextChanged());				
		
		public static readonly BindableProperty FooterProperty =
			BindableProperty.Create(nameof(Footer), typeof(View), typeof(Chrome), null, BindingMode.TwoWay, propertyChanged: (s, o, n) => s.Cast<Chrome>().OnFooterChanged());

		public static readonly BindableProperty InfoProperty =
			BindableProperty.Create(nameof(Info), typeof(View), typeof(Chrome), null, BindingMode.TwoWay, propertyChanged: (s, o, n) => s.Cast<Chrome>().OnInfoChanged());

		public static readonly BindableProperty TitleProperty =
			BindableProperty.Create(nameof(Title), typeof(string), typeof(Chrome), null, BindingMode.TwoWay);

		/// <summary>
		/// A change to IsShown starts an animation rather than a plain update, as IsInfoShown does
		/// below. Setting the current value again triggers no callback.
		/// </summary>
		public static readonly BindableProperty IsShownProperty =
			BindableProperty.Create(nameof(IsShown), typeof(bool), typeof(Chrome), false, BindingMode.TwoWay, propertyChanged: (s, o, n) => s.Cast<Chrome>().AnimateIsShown());

		public static readonly BindableProperty IsInfoShownProperty =
			BindableProperty.Create(nameof(IsInfoShown), typeof(bool), typeof(Chrome), false, BindingMode.TwoWay, propertyChanged: (s, o, n) => s.Cast<Chrome>().AnimateIsInfoShown());
		
		/// <summary>
		/// Replacing the Manager calls OnManagerChanged on the Chrome; a null default means no
		/// handler runs until a Manager is first assigned.
		/// </summary>
		public static readonly BindableProperty ManagerProperty =
			BindableProperty.Create(nameof(Manager), typeof(Manager), typeof(Chrome), null, BindingMode.TwoWay, propertyChanged: (s, o, n) => s.Cast<Chrome>().OnManagerChanged());

		/// <summary>
		/// ShowBack and EnableSoftBack both call UpdateShowSoftBack, so changing either reruns the
		/// same update. ShowSoftBack has no callback of its own and, like both of them, defaults to
		/// true.
		/// </summary>
		public static readonly BindableProperty ShowBackProperty =
			BindableProperty.Create(nameof(ShowBack), typeof(bool), typeof(Chrome), true, BindingMode.TwoWay, propertyChanged: (s, o, n) => s.Cast<Chrome>().UpdateShowSoftBack());

		public static readonly BindableProperty EnableSoftBackProperty =
			BindableProperty.Create(nameof(EnableSoftBack), typeof(bool), typeof(Chrome), true, BindingMode.TwoWay, propertyChanged: (s, o, n) => s.Cast<Chrome>().UpdateShowSoftBack());

		public static readonly BindableProperty ShowSoftBackProperty =
			BindableProperty.Create(nameof(ShowSoftBack), typeof(bool), typeof(Chrome), true, BindingMode.TwoWay);

		/// <summary>
		/// Only ShowMenu reacts to changes; ShowInfo below has no callback.
		/// </summary>
		public static readonly BindableProperty ShowMenuProperty =
			BindableProperty.Create(nameof(ShowMenu), typeof(bool), typeof(Chrome), true, BindingMode.TwoWay, propertyChanged: (s, o, n) => s.Cast<Chrome>().OnShowMenuChanged());

		public static readonly BindableProperty ShowInfoProperty =
			BindableProperty.Create(nameof(ShowInfo), typeof(bool), typeof(Chrome), true, BindingMode.TwoWay);

		public static readonly BindableProperty BackCommandProperty =
			BindableProperty.Create(nameof(BackCommand), typeof(System.Windows.Input.ICommand), typeof(Chrome), null, BindingMode.TwoWay);

		/// <summary>
		/// Image holds raw bytes and is null by default.
		/// </summary>
		public static readonly BindableProperty ImageProperty =
			BindableProperty.Create(nameof(Image), typeof(byte[]), typeof(Chrome), null, BindingMode.TwoWay);

		public static readonly BindableProperty HideTitleProperty =
			BindableProperty.Create(nameof(HideTitle), typeof(bool), typeof(Chrome), false, BindingMode.TwoWay);

		/// <summary>
		/// Only HideTopChrome has a callback, UpdateHideTitle; setting HideTitle directly runs no
		/// handler.
		/// </summary>
		public static readonly BindableProperty HideTopChromeProperty =
			BindableProperty.Create(nameof(HideTopChrome), typeof(bool), typeof(Chrome), false, BindingMode.TwoWay, propertyChanged: (s, o, n) => s.Cast<Chrome>().UpdateHideTitle());

		/// <summary>
		/// HideBottomChrome has no callback, so it only stores a value for bindings to read.
		/// </summary>
		public static readonly BindableProperty HideBottomChromeProperty =
			BindableProperty.Create(nameof(HideBottomChrome), typeof(bool), typeof(Chrome), false, BindingMode.TwoWay);

	}
}
