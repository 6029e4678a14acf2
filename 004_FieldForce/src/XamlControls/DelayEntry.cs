using System.Threading;
using System.Threading.Tasks;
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

        CancellationTokenSource _delay;

        public DelayEntry()
        {
            TextChanged += OnTextChanged;
        }

        public string DelayText
        {
            get => (string)GetValue(DelayTextProperty);
            set => SetValue(DelayTextProperty, value);
        }

        async void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            _delay?.Cancel();
            var delay = _delay = new CancellationTokenSource();
            try
            {
                await Task.Delay(500, delay.Token);
            }
            catch (TaskCanceledException)
            {
                return;
            }
            DelayText = Text;
        }
    }
}
