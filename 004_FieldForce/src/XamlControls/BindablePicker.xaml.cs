/*
 * Extends Picker so its entries can be bound as any enumerable and its selection as a string. Each
 * option shows as its ToString text. SelectedIndex and BindableSelectedItem are kept in step both
 * ways by matching that text, and rebuilding the options restores the earlier selection when its
 * text is still present.
 */
namespace FieldForce.XamlControls;

using FieldForce.Core;
using System;
using System.Collections;
using System.Linq;
using Xamarin.Forms;

public class BindablePicker : Picker
{
    public static readonly BindableProperty OptionsProperty = BindableProperty.Create(nameof(Options), typeof(object), typeof(BindablePicker), default(object), BindingMode.TwoWay, propertyChanged: (s, o1, o2) => s.Cast<BindablePicker>().OnOptionsChanged());
    public static readonly BindableProperty BindableSelectedItemProperty = BindableProperty.Create(nameof(BindableSelectedItem), typeof(string), typeof(BindablePicker), default(string), BindingMode.TwoWay, propertyChanged: (s, o1, o2) => s.Cast<BindablePicker>().OnSelectedItemChanged());

    public BindablePicker()
    {
        SelectedIndexChanged += OnSelectedIndexChanged;
    }

    void OnOptionsChanged()
    {
        // Null Options leave the current items in place.
        if (Options == null) return;

        // The selection is read before the items are rebuilt so it can be looked up again in the
        // new list.
        var old = BindableSelectedItem;

        Items.Clear();
        // Options must be enumerable or this cast throws. Null entries are added as null text.
        foreach (var item in (IEnumerable)Options)
            Items.Add(item?.ToString());

        // When the same text appears more than once, IndexOf picks the first match, and -1 means
        // no selection.
        SelectedIndex = Items.Contains(old) ? Items.IndexOf(old) : -1;
    }

    void OnSelectedIndexChanged(object sender, EventArgs e)
    {
        // This turns the index back into text, and -1 clears BindableSelectedItem to null.
        BindableSelectedItem = (SelectedIndex > -1) ? Items[SelectedIndex] : null;
    }

    void OnSelectedItemChanged()
    {
        SelectedIndex = Items.Contains(BindableSelectedItem) ? Items.IndexOf(BindableSelectedItem) : -1;
    }

    public object Options
    {
        get { return GetValue(OptionsProperty); }
        set { SetValue(OptionsProperty, value); }
    }

    public string BindableSelectedItem
    {
        get { return (string)GetValue(BindableSelectedItemProperty); }
        set { SetValue(BindableSelectedItemProperty, value); }
    }
}
