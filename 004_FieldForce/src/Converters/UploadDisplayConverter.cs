using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FieldForce.Model.Transfers;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    /// <summary>
    /// Lists the titles of the queued uploads, one a line, after skipping as many as
    /// ConverterParameter says (the ones shown elsewhere).
    /// </summary>
    public class UploadDisplayConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is IEnumerable<Upload> uploads
                ? string.Join(Environment.NewLine, uploads.Skip(System.Convert.ToInt32(parameter, CultureInfo.InvariantCulture)).Select(u => u.Title))
                : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Xamarin.Forms.Binding.DoNothing;
    }
}
