using System;
using System.Globalization;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    using Binding = Xamarin.Forms.Binding;
    /// <summary>
    /// Maps a control's InputScope name to an on-screen keyboard; unknown names get the default.
    /// </summary>
    public class InputScopeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value?.ToString())
            {
                case "Number":
                case "Numeric":
                case "Digits":
                case "NumericPin":
                    return Keyboard.Numeric;
                case "TelephoneNumber":
                case "Telephone":
                    return Keyboard.Telephone;
                case "EmailSmtpAddress":
                case "Email":
                    return Keyboard.Email;
                case "Url":
                    return Keyboard.Url;
                case "Chat":
                    return Keyboard.Chat;
                case "Text":
                    return Keyboard.Text;
                default:
                    return Keyboard.Default;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }
}
