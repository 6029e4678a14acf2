using System;
using System.Globalization;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    using Binding = Xamarin.Forms.Binding;
    /// <summary>
    /// Gives the bound number (0 for anything else) plus a random fraction below 1, so no two
    /// measures of a row come out equal (the trick ListViewBase.OnMeasure uses too).
    /// </summary>
    public class RandomHeightConverter : IValueConverter
    {
        private static readonly Random Random = new Random();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double.TryParse(System.Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var height);
            return height + Random.NextDouble();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }
}
