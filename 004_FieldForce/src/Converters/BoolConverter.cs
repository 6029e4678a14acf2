using System;
using System.Globalization;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    /// <summary>
    /// Between an Imdb text and a bool: "True"/"False" in any case; other text gives DefaultValue.
    /// </summary>
    public class BoolConverter : IValueConverter
    {
        public bool DefaultValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => bool.TryParse(value as string, out var result) ? result : DefaultValue;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value is true ? "True" : "False";
    }
}
