using System;
using System.Globalization;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    using Binding = Xamarin.Forms.Binding;
    /// <summary>
    /// True when the number is greater than ConverterParameter (0 without one); null counts as 0.
    /// </summary>
    public class GreaterThanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToDouble(value, CultureInfo.InvariantCulture) > System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }
}
