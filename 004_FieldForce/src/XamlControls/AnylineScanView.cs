using System.Windows.Input;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// What Anyline's camera reads: printed text, or the fields of a driving licence.
    /// </summary>
    public enum AnylineScanMode
    {
        Text,
        Licence
    }

    /// <summary>
    /// Anyline's camera, licensed by AnylineKey, reading as Mode says; the platform's renderer runs
    /// ScannedCommand with the text read, or with a LicenceModel of the licence's fields.
    /// </summary>
    public class AnylineScanView : View
    {
        public static readonly BindableProperty AnylineKeyProperty = BindableProperty.Create(nameof(AnylineKey), typeof(string), typeof(AnylineScanView), null);
        public static readonly BindableProperty ModeProperty = BindableProperty.Create(nameof(Mode), typeof(AnylineScanMode), typeof(AnylineScanView), AnylineScanMode.Text);
        public static readonly BindableProperty ScannedCommandProperty = BindableProperty.Create(nameof(ScannedCommand), typeof(ICommand), typeof(AnylineScanView), null);

        public string AnylineKey
        {
            get => (string)GetValue(AnylineKeyProperty);
            set => SetValue(AnylineKeyProperty, value);
        }

        public AnylineScanMode Mode
        {
            get => (AnylineScanMode)GetValue(ModeProperty);
            set => SetValue(ModeProperty, value);
        }

        public ICommand ScannedCommand
        {
            get => (ICommand)GetValue(ScannedCommandProperty);
            set => SetValue(ScannedCommandProperty, value);
        }
    }
}
