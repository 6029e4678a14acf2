using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// View that draws nothing: Contains is true while Outer holds Inner. A text Outer is a list of
    /// values split at Seperator (","); any other enumerable is searched as it is.
    /// </summary>
    public class ContainsBindingHub : View
    {
        public static readonly BindableProperty OuterProperty = BindableProperty.Create(nameof(Outer), typeof(object), typeof(ContainsBindingHub), null, propertyChanged: (s, o, n) => ((ContainsBindingHub)s).Update());
        public static readonly BindableProperty InnerProperty = BindableProperty.Create(nameof(Inner), typeof(object), typeof(ContainsBindingHub), null, propertyChanged: (s, o, n) => ((ContainsBindingHub)s).Update());
        public static readonly BindableProperty SeperatorProperty = BindableProperty.Create(nameof(Seperator), typeof(string), typeof(ContainsBindingHub), ",", propertyChanged: (s, o, n) => ((ContainsBindingHub)s).Update());
        public static readonly BindableProperty ContainsProperty = BindableProperty.Create(nameof(Contains), typeof(bool), typeof(ContainsBindingHub), false);

        public ContainsBindingHub()
        {
            IsVisible = false;
        }

        public object Outer { get => GetValue(OuterProperty); set => SetValue(OuterProperty, value); }

        public object Inner { get => GetValue(InnerProperty); set => SetValue(InnerProperty, value); }

        public string Seperator { get => (string)GetValue(SeperatorProperty); set => SetValue(SeperatorProperty, value); }

        public bool Contains { get => (bool)GetValue(ContainsProperty); private set => SetValue(ContainsProperty, value); }

        void Update()
        {
            if (Inner == null)
                Contains = false;
            else if (Outer is string text)
                Contains = text.Split(new[] { Seperator ?? "," }, System.StringSplitOptions.None).Contains(Inner.ToString());
            else
                Contains = Outer is IEnumerable items && items.Cast<object>().Any(i => Equals(i, Inner));
        }
    }
}
