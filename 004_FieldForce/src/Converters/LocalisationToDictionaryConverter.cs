using System;
using System.Collections.Generic;
using System.Globalization;
using FieldForce.Model;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    using Binding = Xamarin.Forms.Binding;
    /// <summary>
    /// Turns the localisations into menu options: the shown name as key, the culture that
    /// SetSelectedCultureCommand receives as value.
    /// </summary>
    public class LocalisationToDictionaryConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is IEnumerable<Localisation> localisations))
                return null;
            var options = new Dictionary<string, string>();
            foreach (var localisation in localisations)
                options[localisation.Name] = localisation.Culture;
            return options;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }
}
