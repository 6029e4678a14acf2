using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    using Binding = Xamarin.Forms.Binding;
    /// <summary>
    /// Shows a response option's observation text with each #field# placeholder as "…", since
    /// the fields are only filled in once the option is chosen.
    /// </summary>
    public class ObservationDisplayConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is string text ? Regex.Replace(text, "#.+?#", "…") : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }
}
