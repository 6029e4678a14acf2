using System.Windows.Input;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// A Ribbon's icon button that runs Command with CommandParameter.
    /// </summary>
    public class RibbonButton : RibbonButtonBase
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(RibbonButton));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(RibbonButton));

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

        public override void Tapped()
        {
            if (Command?.CanExecute(CommandParameter) == true)
                Command.Execute(CommandParameter);
        }
    }
}
