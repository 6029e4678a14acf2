using System;
using System.Globalization;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    using Binding = Xamarin.Forms.Binding;
    /// <summary>
    /// True gives the size in ConverterParameter (-1, the unset size, without one); false gives 0.
    /// </summary>
    public class SizeRequestConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is true ? (parameter == null ? -1d : System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture)) : 0d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }
}
