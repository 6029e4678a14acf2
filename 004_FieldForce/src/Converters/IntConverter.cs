using System;
using System.Globalization;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    /// <summary>
    /// Between an Imdb text and an int, in invariant culture; other text gives 0.
    /// </summary>
    public class IntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => int.TryParse(value as string, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result) ? result : 0;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => System.Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
