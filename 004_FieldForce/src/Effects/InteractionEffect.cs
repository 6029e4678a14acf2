using System.Linq;
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Effects
{
    /// <summary>
    /// Feeds the touches on a view to its InteractionHub; setting InteractionHub attaches the
    /// effect, which the platform's "FieldForce.InteractionEffect" carries out.
    /// </summary>
    public class InteractionEffect : RoutingEffect
    {
        public static readonly BindableProperty InteractionHubProperty = BindableProperty.CreateAttached("InteractionHub", typeof(IInteractionHub), typeof(InteractionEffect), null, propertyChanged: OnInteractionHubChanged);

        public InteractionEffect() : base("FieldForce.InteractionEffect")
        {
        }

        public static IInteractionHub GetInteractionHub(BindableObject view) => (IInteractionHub)view.GetValue(InteractionHubProperty);

        public static void SetInteractionHub(BindableObject view, IInteractionHub value) => view.SetValue(InteractionHubProperty, value);

        static void OnInteractionHubChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue != null && bindable is View view && !view.Effects.OfType<InteractionEffect>().Any())
                view.Effects.Add(new InteractionEffect());
        }
    }
}
