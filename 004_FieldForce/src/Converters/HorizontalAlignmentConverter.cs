using System;
using System.Globalization;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    using Binding = Xamarin.Forms.Binding;
    /// <summary>
    /// Maps a HorizontalAlignment (Left, Center or Centre, Right; anything else stretches) to
    /// layout options.
    /// </summary>
    public class HorizontalAlignmentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value?.ToString())
            {
                case "Left":
                    return LayoutOptions.Start;
                case "Center":
                case "Centre":
                    return LayoutOptions.Center;
                case "Right":
                    return LayoutOptions.End;
                default:
                    return LayoutOptions.Fill;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }
}
