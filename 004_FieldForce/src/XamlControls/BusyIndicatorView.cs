using System.Windows.Input;
using FieldForce.Core;
using FieldForce.Model;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// Shown only while IsBusy: a spinner, or a progress bar once the progress is known, and a
    /// cancel button when the wait can be cancelled, over a dimmed overlay unless DisableOverlay.
    /// </summary>
    public class BusyIndicatorView : ContentView
    {
        public static readonly BindableProperty IsBusyProperty = Create(nameof(IsBusy), typeof(bool), false);
        public static readonly BindableProperty IsIndeterminateProperty = Create(nameof(IsIndeterminate), typeof(bool), true);
        public static readonly BindableProperty IsCancellableProperty = Create(nameof(IsCancellable), typeof(bool), false);
        public static readonly BindableProperty CancelCommandProperty = Create(nameof(CancelCommand), typeof(ICommand), null);
        public static readonly BindableProperty ProgressProperty = Create(nameof(Progress), typeof(double), 0d);
        public static readonly BindableProperty ScaleFactorProperty = Create(nameof(ScaleFactor), typeof(float), 1f);
        public static readonly BindableProperty BrandingProperty = Create(nameof(Branding), typeof(Branding), null);
        public static readonly BindableProperty DisableOverlayProperty = Create(nameof(DisableOverlay), typeof(bool), false);

        static BindableProperty Create(string name, System.Type type, object defaultValue) =>
            BindableProperty.Create(name, type, typeof(BusyIndicatorView), defaultValue, propertyChanged: (s, o, n) => s.Cast<BusyIndicatorView>().Update());

        readonly ActivityIndicator _indicator = new ActivityIndicator();
        readonly ProgressBar _progress = new ProgressBar { WidthRequest = 200 };
        readonly Button _cancel = new Button { Text = "Cancel" };

        public BusyIndicatorView()
        {
            Content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children = { _indicator, _progress, _cancel }
            };
            Update();
        }

        public bool IsBusy { get => (bool)GetValue(IsBusyProperty); set => SetValue(IsBusyProperty, value); }
        public bool IsIndeterminate { get => (bool)GetValue(IsIndeterminateProperty); set => SetValue(IsIndeterminateProperty, value); }
        public bool IsCancellable { get => (bool)GetValue(IsCancellableProperty); set => SetValue(IsCancellableProperty, value); }
        public ICommand CancelCommand { get => (ICommand)GetValue(CancelCommandProperty); set => SetValue(CancelCommandProperty, value); }
        public double Progress { get => (double)GetValue(ProgressProperty); set => SetValue(ProgressProperty, value); }

        /// <summary>
        /// Device pixels per unit; the standard views here scale themselves, so it changes nothing.
        /// </summary>
        public float ScaleFactor { get => (float)GetValue(ScaleFactorProperty); set => SetValue(ScaleFactorProperty, value); }
        public Branding Branding { get => (Branding)GetValue(BrandingProperty); set => SetValue(BrandingProperty, value); }
        public bool DisableOverlay { get => (bool)GetValue(DisableOverlayProperty); set => SetValue(DisableOverlayProperty, value); }

        void Update()
        {
            IsVisible = IsBusy;
            BackgroundColor = DisableOverlay ? Color.Transparent : Color.FromRgba(0, 0, 0, 0.5);
            var color = Branding?.HighlightBackground ?? Color.Default;
            _indicator.IsVisible = _indicator.IsRunning = IsBusy && IsIndeterminate;
            _indicator.Color = color;
            _progress.IsVisible = !IsIndeterminate;
            _progress.Progress = Progress;
            _progress.ProgressColor = color;
            _cancel.IsVisible = IsCancellable;
            _cancel.Command = CancelCommand;
        }
    }
}
