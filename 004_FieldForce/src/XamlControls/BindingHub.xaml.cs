/*
 * A View holding one two-way bindable Value whose change callback does nothing. It stores whatever
 * bindings write so other bindings can read it.
 */
namespace FieldForce.XamlControls;

using FieldForce.Core;
using Xamarin.Forms;

public class BindingHub : View
{
    void OnValueChanged()
    {
    }

    public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(object), typeof(BindingHub), default(object), BindingMode.TwoWay, propertyChanged: (s, o1, o2) => s.Cast<BindingHub>().OnValueChanged());

    public object Value
    {
        get { return (object)GetValue(ValueProperty); }
        set { SetValue(ValueProperty, value); }
    }
}
