using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// An editor whose DelayText follows the typed text only once typing has paused for half a
    /// second, as <see cref="DelayEntry"/> does for one line; setting DelayText shows it.
    /// </summary>
    public class DelayEditor : Editor
    {
        public static readonly BindableProperty DelayTextProperty = BindableProperty.Create(nameof(DelayText), typeof(string), typeof(DelayEditor), null, BindingMode.TwoWay, propertyChanged: (s, o, n) => ((DelayEditor)s).Text = (string)n);

        public DelayEditor()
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
