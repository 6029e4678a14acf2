using System;
using System.Globalization;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    /// <summary>
    /// Negates a bool; anything that is not true, null included, gives true.
    /// </summary>
    public class InverseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is true);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is true);
    }
}
