using System;
using System.Globalization;
using System.Linq;
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    /// <summary>
    /// From the text of an Imdb list's "{list}.ListItems" (its comma-separated item indexes) to the
    /// value of one field of each item, "{list}.{index}.{field}", in list order; an item without
    /// the field gives "". While the values stay the same the same array is given back, so a
    /// binding sees no change. The options cannot be written back: ConvertBack gives the list's
    /// indexes as they are.
    /// </summary>
    public class ItemsConverter : IValueConverter
    {
        readonly Imdb _imdb;
        string[] _values = new string[0];

        /// <param name="itemsDataSource">The list's key (prefixed), without ".ListItems".</param>
        /// <param name="itemsFieldDataSource">The field of each item, under the item's prefix.</param>
        public ItemsConverter(Imdb imdb, string itemsDataSource, string itemsFieldDataSource)
        {
            _imdb = imdb;
            ItemsDataSource = itemsDataSource;
            ItemsFieldDataSource = itemsFieldDataSource;
        }

        public string ItemsDataSource { get; }

        public string ItemsFieldDataSource { get; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var values = (value as string).CsvSplit(StringSplitOptions.RemoveEmptyEntries)
                .Select(index => _imdb[BindableBase.PrefixDataSource($"{ItemsDataSource}.{index}.", ItemsFieldDataSource)] ?? string.Empty)
                .ToArray();
            if (!values.SequenceEqual(_values))
                _values = values;
            return _values;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => _imdb[ItemsDataSource + ".ListItems"];
    }
}
