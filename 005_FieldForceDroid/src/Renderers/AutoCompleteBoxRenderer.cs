/*
 * Connects a Xamarin.Forms AutoCompleteBox to a native InstantAutoCompleteTextView and keeps the
 * element's Value and the native text in sync in both directions. OnElementChanged creates the
 * native control once and subscribes to its TextChanged event. Each new element then gets a fresh
 * dropdown adapter built from its Options, and its Value is pushed into the control. Native edits
 * reach Element.Value through OnTextChanged, and element changes come back through
 * OnElementPropertyChanged. Both directions compare the strings first, so one write does not
 * trigger the other in a loop.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Text;
using Android.Widget;
using FieldForce.XamlControls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using IListAdapter = Android.Widget.IListAdapter;

namespace FieldForce.Droid.Renderers
{
    public class AutoCompleteBoxRenderer : ViewRenderer<AutoCompleteBox, InstantAutoCompleteTextView>
    {
        public AutoCompleteBoxRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<AutoCompleteBox> e)
        {
            base.OnElementChanged(e);

            // The native control and its TextChanged subscription are created once per renderer,
            // and later element swaps reuse them.
            if (Control == null)
            {
                var autoComplete = new InstantAutoCompleteTextView(Context);
                SetNativeControl(autoComplete);

                autoComplete.TextChanged += OnTextChanged;
            }

            if (e.NewElement != null && Control != null)
            {
                // Options is cast to the non-generic IList that this ArrayAdapter constructor
                // takes, so the cast throws if Options does not implement IList.
                Control.Adapter = new ArrayAdapter(Context, Android.Resource.Layout.SimpleDropDownItem1Line, (System.Collections.IList)e.NewElement.Options);
                Control.Text = Element.Value;
            }
        }

        void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (Element != null && Control != null)
            {
                // Equal values are skipped, so text set by OnElementPropertyChanged is not written
                // straight back into Value.
                if (!String.Equals(Element.Value, Control.Text))
                {
                    Element.Value = Control.Text;
                }
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (Element != null && Control != null)
            {
                switch (e.PropertyName)
                {
                    // The adapter is never updated in place: replacing Options builds a new
                    // adapter from the current list.
                    case "Options":
                        Control.Adapter = new ArrayAdapter(Context, Android.Resource.Layout.SimpleDropDownItem1Line, (System.Collections.IList)Element.Options);
                        break;
                    case "Value":
                        if (!String.Equals(Element.Value, Control.Text))
                        {
                            Control.Text = Element.Value;
                        }
                        break;
                }
            }
        }
    }
}
