using System;
using System.Globalization;
using FieldForce.Model.Controls;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    /// <summary>
    /// Between an Imdb text and a SignatureData: the signature's XML (SignatureData.ToXml); empty
    /// or other text gives null, and null gives null.
    /// </summary>
    public class SignatureDataConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => SignatureData.Parse(value as string);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => (value as SignatureData)?.ToXml();
    }
}
