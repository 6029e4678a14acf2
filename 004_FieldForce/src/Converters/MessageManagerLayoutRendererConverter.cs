using System;
using System.Globalization;
using FieldForce.ViewModels;
using FieldForce.XamlControls.Renderers;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    /// <summary>
    /// Draws a message manager entry as a branded button around its header layout; a tap opens
    /// the message with the layout's id, as the entry's ContentButton does.
    /// </summary>
    public class MessageManagerLayoutRendererConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is MessageManagerLayout item))
                return null;
            var branding = item.Layout.Manager.Branding;
            return new ButtonRenderer
            {
                ItemBackground = branding.ItemBackground.ToSKColor(),
                ItemForeground = branding.ItemForeground.ToSKColor(),
                HighlightBackground = branding.HighlightBackground.ToSKColor(),
                HighlightForeground = branding.HighlightForeground.ToSKColor(),
                Command = new Command(() => item.MessageManagerViewModel.OpenMessageCommand.Execute(item.Layout.Id)),
                Renderer = new LayoutRenderer { HeaderLayout = item.Layout, Margin = new Thickness(6) }
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Xamarin.Forms.Binding.DoNothing;
    }
}
