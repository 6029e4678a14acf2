using System;
using System.Globalization;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    using Binding = Xamarin.Forms.Binding;
    /// <summary>
    /// Gives the ConverterParameter string when the value is true, otherwise null.
    /// </summary>
    public class IsTrueStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is true ? parameter : null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }
}
