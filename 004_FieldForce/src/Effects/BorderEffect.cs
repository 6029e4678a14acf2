using System.Linq;
using Xamarin.Forms;

namespace FieldForce.Effects
{
    /// <summary>
    /// Draws a border of BorderColor and BorderThickness round an input view; setting BorderColor
    /// attaches the effect, which the platform's "FieldForce.BorderEffect" carries out.
    /// </summary>
    public class BorderEffect : RoutingEffect
    {
        public static readonly BindableProperty BorderColorProperty = BindableProperty.CreateAttached("BorderColor", typeof(Color), typeof(BorderEffect), Color.Default, propertyChanged: OnBorderColorChanged);
        public static readonly BindableProperty BorderThicknessProperty = BindableProperty.CreateAttached("BorderThickness", typeof(double), typeof(BorderEffect), 1d);

        public BorderEffect() : base("FieldForce.BorderEffect")
        {
        }

        public static Color GetBorderColor(BindableObject view) => (Color)view.GetValue(BorderColorProperty);

        public static void SetBorderColor(BindableObject view, Color value) => view.SetValue(BorderColorProperty, value);

        public static double GetBorderThickness(BindableObject view) => (double)view.GetValue(BorderThicknessProperty);

        public static void SetBorderThickness(BindableObject view, double value) => view.SetValue(BorderThicknessProperty, value);

        static void OnBorderColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is View view && !view.Effects.OfType<BorderEffect>().Any())
                view.Effects.Add(new BorderEffect());
        }
    }
}
