using System;
using System.Globalization;
using FieldForce.Controls;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    using Binding = Xamarin.Forms.Binding;
    /// <summary>
    /// Splits LanleniaObservation.FormattedText at its delimiters and shows the field values
    /// between them in bold.
    /// </summary>
    public class ObservationFormattedStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is string text))
                return null;
            var formatted = new FormattedString();
            var pieces = text.Split(new[] { LanleniaObservation.Delimiter }, StringSplitOptions.None);
            for (var i = 0; i < pieces.Length; i++)
                formatted.Spans.Add(new Span { Text = pieces[i], FontAttributes = i % 2 == 1 ? FontAttributes.Bold : FontAttributes.None });
            return formatted;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }
}
