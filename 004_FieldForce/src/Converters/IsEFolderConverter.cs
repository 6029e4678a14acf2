using System;
using System.Globalization;
using FieldForce.MessageProcessors;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    /// <summary>
    /// True for an e-folder message processor, the only kind with a menu.
    /// </summary>
    public class IsEFolderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is EFolderMessageProcessor;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Xamarin.Forms.Binding.DoNothing;
    }
}
