using System;
using System.Globalization;
using System.Linq;
using FieldForce.Model;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    /// <summary>
    /// Between an Imdb text, the name of an inspection step, and that step of Options (null when
    /// none has the name).
    /// </summary>
    public class LanleniaInspectionStepConverter : IValueConverter
    {
        public LanleniaInspectionStepConverter(LanleniaInspectionStep[] options)
        {
            Options = options ?? new LanleniaInspectionStep[0];
        }

        public LanleniaInspectionStep[] Options { get; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is string name ? Options.FirstOrDefault(o => o.Name == name) : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as LanleniaInspectionStep)?.Name;
        }
    }
}
