using System;
using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// An entry that suggests, under it, the Options holding what is typed (those starting with it
    /// first); touching a suggestion takes it. Value is the text once entered (return key or
    /// focus lost) or the suggestion taken; free text is kept as typed.
    /// </summary>
    public class AutoCompleteBox : StackLayout
    {
        /// <summary>
        /// At most this many suggestions are shown.
        /// </summary>
        const int MaximumSuggestions = 8;

        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(string), typeof(AutoCompleteBox), null, BindingMode.TwoWay, propertyChanged: (s, o, n) => ((AutoCompleteBox)s).OnValueChanged());
        public static readonly BindableProperty OptionsProperty = BindableProperty.Create(nameof(Options), typeof(IEnumerable), typeof(AutoCompleteBox), null, propertyChanged: (s, o, n) => ((AutoCompleteBox)s).UpdateSuggestions());
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(AutoCompleteBox), Color.Default);

        readonly Entry _entry = new Entry();
        readonly StackLayout _suggestions = new StackLayout { Spacing = 0 };
        bool _isTyping;

        public AutoCompleteBox()
        {
            Spacing = 0;
            _entry.SetBinding(Entry.TextColorProperty, new Xamarin.Forms.Binding(nameof(TextColor), source: this));
            _entry.TextChanged += (s, e) =>
            {
                if (!_isTyping)
                    UpdateSuggestions();
            };
            _entry.Completed += (s, e) => Take(_entry.Text);
            _entry.Unfocused += (s, e) => Take(_entry.Text);
            Children.Add(_entry);
            Children.Add(_suggestions);
        }

        public string Value
        {
            get => (string)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public IEnumerable Options
        {
            get => (IEnumerable)GetValue(OptionsProperty);
            set => SetValue(OptionsProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        /// <summary>
        /// A value set from outside is shown without suggestions.
        /// </summary>
        void OnValueChanged()
        {
            if (_entry.Text == Value)
                return;
            _isTyping = true;
            try
            {
                _entry.Text = Value;
            }
            finally
            {
                _isTyping = false;
            }
            _suggestions.Children.Clear();
        }

        void Take(string text)
        {
            if (_entry.Text != text)
            {
                _isTyping = true;
                try
                {
                    _entry.Text = text;
                }
                finally
                {
                    _isTyping = false;
                }
            }
            Value = text;
        }

        /// <summary>
        /// Lists the options holding the typed text, none when nothing is typed or the text is an
        /// option already.
        /// </summary>
        void UpdateSuggestions()
        {
            _suggestions.Children.Clear();
            var text = _entry.Text;
            var options = Options?.Cast<object>().Select(o => o?.ToString()).Where(o => !string.IsNullOrEmpty(o)).ToArray() ?? new string[0];
            if (string.IsNullOrEmpty(text) || options.Any(o => string.Equals(o, text, StringComparison.CurrentCultureIgnoreCase)))
                return;
            var matches = options
                .Where(o => o.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
                .OrderBy(o => o.StartsWith(text, StringComparison.CurrentCultureIgnoreCase) ? 0 : 1)
                .Take(MaximumSuggestions);
            foreach (var match in matches)
            {
                var suggestion = new Label { Text = match, Padding = new Thickness(6, 9) };
                suggestion.SetBinding(Label.TextColorProperty, new Xamarin.Forms.Binding(nameof(TextColor), source: this));
                suggestion.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() =>
                {
                    Take(match);
                    _suggestions.Children.Clear();
                }) });
                _suggestions.Children.Add(suggestion);
            }
        }
    }
}
