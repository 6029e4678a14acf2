using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// A header button whose icon turns round while IsSpinning, e.g. while a sync runs.
    /// </summary>
    public class SpinningHeaderButton : HeaderButton
    {
        public static readonly BindableProperty IsSpinningProperty = BindableProperty.Create(nameof(IsSpinning), typeof(bool), typeof(SpinningHeaderButton), false, propertyChanged: (s, o, n) => ((SpinningHeaderButton)s).OnIsSpinningChanged());

        public bool IsSpinning { get => (bool)GetValue(IsSpinningProperty); set => SetValue(IsSpinningProperty, value); }

        void OnIsSpinningChanged()
        {
            if (IsSpinning)
            {
                new Animation(r => IconDisplay.Rotation = r, 0, 360).Commit(this, "Spin", length: 1000, easing: Easing.Linear, repeat: () => IsSpinning);
            }
            else
            {
                this.AbortAnimation("Spin");
                IconDisplay.Rotation = 0;
            }
        }
    }
}
