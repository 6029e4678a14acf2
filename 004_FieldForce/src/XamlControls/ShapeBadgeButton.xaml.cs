/*
 * A 50×50 button that draws a vector icon centred in a 30×30 area and lays a numeric badge over
 * its bottom-right corner. Its Path, Icon and Number values are passed on through bindings to the
 * inner ShapeDisplay and BadgeDisplay. Colours and badge scaling come from the inherited binding
 * context. Both children share one Grid cell, so the badge, added second, is drawn above the
 * shape.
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

    public class ShapeBadgeButton : ContentButton
    {
        #region Controls

        /// <summary>
        /// Draws the icon; assigned once in the constructor and never replaced.
        /// </summary>
        private ShapeDisplay ShapeDisplay { get; }

        /// <summary>
        /// Shows Number as a badge; assigned once in the constructor.
        /// </summary>
        private BadgeDisplay BadgeDisplay { get; }

        #endregion

        #region Bindable Properties

        /// <summary>
        /// Bound into ShapeDisplay.Path, which wraps a non-null string in a new Icon definition.
        /// </summary>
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

        /// <summary>
        /// Bound into ShapeDisplay.Icon, which converts the name with ToIcon; Icon and Path both
        /// replace the same definition, so whichever changed last is drawn.
        /// </summary>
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

        /// <summary>
        /// Badge count bound into BadgeDisplay.Number; defaults to 0.
        /// </summary>
        public static readonly BindableProperty NumberProperty = BindableProperty.Create("Number", typeof(int), typeof(ShapeButton), default(int), BindingMode.TwoWay);

        public int Number
        {
            get
            {
                return (int)GetValue(NumberProperty);
            }
            set
            {
                SetValue(NumberProperty, value);
            }
        }

        #endregion

        #region Constructor
        public ShapeBadgeButton()
        {
            // The 30×30 shape centred inside this 50×50 request leaves a 10-unit margin on each
            // side.
            WidthRequest = 50;
            HeightRequest = 50;

            ShapeDisplay = new ShapeDisplay { WidthRequest = 30, HeightRequest = 30, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
            // The ForegroundColor and Manager bindings set no source, so they resolve against the
            // inherited BindingContext, which must expose ForegroundColor and Manager. Icon, Path
            // and Number bind to this button's own properties, as ShapeButton binds to itself.
            ShapeDisplay.SetBinding(ShapeDisplay.ForegroundProperty, "ForegroundColor");
            ShapeDisplay.SetBinding(ShapeDisplay.IconProperty, new Binding("Icon", source: this));
            ShapeDisplay.SetBinding(ShapeDisplay.PathProperty, new Binding("Path", source: this));

            // End/End alignment pins the badge to the bottom-right of the cell it shares with the
            // shape.
            BadgeDisplay = new BadgeDisplay { HideOnZero = true, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.End };
            BadgeDisplay.SetBinding(BadgeDisplay.NumberProperty, new Binding("Number", source: this));
            // Scale and badge colours are read through the context's Manager, so they update when
            // Manager or its Branding raise change notifications.
            BadgeDisplay.SetBinding(BadgeDisplay.ScaleFactorProperty, "Manager.ScaleFactor");
            BadgeDisplay.SetBinding(BadgeDisplay.BadgeBackgroundProperty, "Manager.Branding.ValidationBackground");
            BadgeDisplay.SetBinding(BadgeDisplay.BadgeForegroundProperty, "Manager.Branding.ValidationForeground");

            // A single-cell Grid stacks its children, so later children are drawn on top of
            // earlier ones.
            var grid = new Grid();
            grid.Children.Add(ShapeDisplay);
            grid.Children.Add(BadgeDisplay);

            Content = grid;
        }

        #endregion
    }
}
