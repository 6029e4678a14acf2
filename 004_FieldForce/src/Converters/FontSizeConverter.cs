using System;
using System.Globalization;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    using Binding = Xamarin.Forms.Binding;
    /// <summary>
    /// Reads a font size as a number or a named size ("Small", "Large", ...); none gives the
    /// default size.
    /// </summary>
    public class FontSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var size = System.Convert.ToString(value, CultureInfo.InvariantCulture);
            return new Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString(string.IsNullOrEmpty(size) ? nameof(NamedSize.Default) : size);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }
}
