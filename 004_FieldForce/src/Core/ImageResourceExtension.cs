using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Core
{
    /// <summary>
    /// XAML's {core:ImageResource Name}: the image embedded in this assembly under that resource
    /// name.
    /// </summary>
    [ContentProperty(nameof(Source))]
    public class ImageResourceExtension : IMarkupExtension<ImageSource>
    {
        public string Source { get; set; }

        public ImageSource ProvideValue(IServiceProvider serviceProvider)
        {
            return Source == null ? null : ImageSource.FromResource(Source, typeof(ImageResourceExtension).Assembly);
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
