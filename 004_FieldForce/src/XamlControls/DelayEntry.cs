using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// An entry whose DelayText follows the typed text only once typing has paused for half a
    /// second, so a search bound to it is not rerun on every key; setting DelayText shows it.
    /// </summary>
    public class DelayEntry : Entry
    {
        public static readonly BindableProperty DelayTextProperty = BindableProperty.Create(nameof(DelayText), typeof(string), typeof(DelayEntry), null, BindingMode.TwoWay, propertyChanged: (s, o, n) => ((DelayEntry)s).Text = (string)n);

        public DelayEntry()
        {
            TypingPause.Attach(this, text => DelayText = text);
        }

        public string DelayText
        {
            get => (string)GetValue(DelayTextProperty);
            set => SetValue(DelayTextProperty, value);
        }
    }
}
