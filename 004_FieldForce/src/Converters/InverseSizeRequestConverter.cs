using System;
using System.Globalization;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    using Binding = Xamarin.Forms.Binding;
    /// <summary>
    /// SizeRequestConverter for the negated value: false gives the size, true gives 0.
    /// </summary>
    public class InverseSizeRequestConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new SizeRequestConverter().Convert(!(value is true), targetType, parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }
}
