using System;
using System.Globalization;
using System.Linq;
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    /// <summary>
    /// Between an Imdb text of comma-separated values and a string array; empty values are dropped.
    /// While the text stays the same the same array is given back, so a binding sees no change.
    /// </summary>
    public class CsvSplitConverter : IValueConverter
    {
        string _text;
        string[] _values = new string[0];

        /// <param name="dataSource">The Imdb key whose text is split; null when not named.</param>
        public CsvSplitConverter(string dataSource)
        {
            DataSource = dataSource;
        }

        /// <summary>
        /// The Imdb key whose text is split; null when not named.
        /// </summary>
        public string DataSource { get; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            if (text != _text)
            {
                _text = text;
                _values = text.CsvSplit(StringSplitOptions.RemoveEmptyEntries);
            }
            return _values;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is string[] values))
                return null;
            _text = string.Join(",", values.Where(v => !string.IsNullOrEmpty(v)));
            _values = values;
            return _text;
        }
    }
}
