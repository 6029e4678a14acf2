/*
 * A 50×50 button that draws a single vector icon centred in a 30×30 area. Its Icon and Path values
 * are bound through to the inner ShapeDisplay, which turns them into geometry. It has no badge and
 * is the simpler form of ShapeBadgeButton.
 */
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SkiaSharp;
using System.ComponentModel;
using FieldForce.Model;

namespace FieldForce.XamlControls
{
    using Binding = Xamarin.Forms.Binding;
    public class ShapeButton : ContentButton
    {
        #region Controls

        private ShapeDisplay ShapeDisplay { get; }

        #endregion

        #region Bindable Properties

        public static readonly BindableProperty PathProperty = BindableProperty.Create("Path", typeof(string), typeof(ShapeButton), default(string), BindingMode.TwoWay);
        public string Path

        {
            get
            {
                return (string)GetValue(PathProperty);
            }
            set
            {
                SetValue(PathProperty, value);
            }
        }

        public static readonly BindableProperty IconProperty = BindableProperty.Create("Icon", typeof(string), typeof(ShapeButton), default(string), BindingMode.TwoWay);
        public string Icon
        {
            get
            {
                return (string)GetValue(IconProperty);
            }
            set
            {
                SetValue(IconProperty, value);
            }
        }

        #endregion

        #region Constructor
        public ShapeButton()
        {
            WidthRequest = 50;
            HeightRequest = 50;

            ShapeDisplay = new ShapeDisplay { WidthRequest = 30, HeightRequest = 30, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
            // Unlike the badge variant, the colour binds to this button's own ForegroundColor
            // rather than to the binding context.
            ShapeDisplay.SetBinding(ShapeDisplay.ForegroundProperty, new Binding("ForegroundColor", source: this));
            ShapeDisplay.SetBinding(ShapeDisplay.IconProperty, new Binding("Icon", source: this));
            ShapeDisplay.SetBinding(ShapeDisplay.PathProperty, new Binding("Path", source: this));

            // The shape is the whole content, with no grid.
            Content = ShapeDisplay;
        }

        #endregion
    }
}
