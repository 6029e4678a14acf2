/*
 * Bindable properties hold a command, an iteration string, an item source and the name of the
 * field shown for each item. On a tap, the source goes to OptionsPicker together with Manager and
 * the display field. The awaited choice is then wrapped with the current Iteration into an
 * AttachmentMessageItem. That one parameter object is passed to both CanExecute and Execute, so
 * the command checks and runs on identical data.
 */
using Xamarin.Forms;
using FieldForce.Model;
using System.Collections;
using System.Linq;
using System.Windows.Input;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// A Ribbon's icon button offering the items of ItemsSource, each shown by its DisplayField,
    /// in an action sheet (the single one at once); Command runs with an AttachmentMessageItem of
    /// the button's Iteration and the item picked.
    /// </summary>
    public class OptionsIterationRibbonButton : RibbonButtonBase
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(OptionsIterationRibbonButton), null, BindingMode.OneWay);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create("CommandParameter", typeof(object), typeof(OptionsIterationRibbonButton), null, BindingMode.OneWay);
        public static readonly BindableProperty IterationProperty = BindableProperty.Create("Iteration", typeof(string), typeof(OptionsIterationRibbonButton), null, BindingMode.OneWay);
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create("ItemsSource", typeof(object), typeof(OptionsIterationRibbonButton), null, BindingMode.OneWay);
        public static readonly BindableProperty DisplayFieldProperty = BindableProperty.Create("DisplayField", typeof(string), typeof(OptionsIterationRibbonButton), null, BindingMode.OneWay);

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }
        public string Iteration
        {
            get { return (string)GetValue(IterationProperty); }
            set { SetValue(IterationProperty, value); }
        }
        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }
        public string DisplayField
        {
            get { return (string)GetValue(DisplayFieldProperty); }
            set { SetValue(DisplayFieldProperty, value); }
        }
        public OptionsIterationRibbonButton()
        {

        }

        /// <summary>
        /// The method is async void to match the overridden base method, so the caller cannot await
        /// it and control returns to the caller at the first await.
        /// </summary>
        public override async void Tapped()
        {
            // ItemsSource is typed as object so any binding is accepted; the as-cast passes null
            // to the picker for anything that is not IEnumerable.
            var item = await OptionsPicker.PickAsync(Manager, null, ItemsSource as IEnumerable, DisplayField);
            // When the picker returns null, the tap ends without consulting Command.
            if (item == null)
                return;
            // If the picked item is not an AttachmentMessage, the cast yields null, and the
            // command still receives a parameter with only Iteration set.
            var parameter = new AttachmentMessageItem { Iteration = Iteration, AttachmentMessage = item as AttachmentMessage };
            // With no Command bound, the null-conditional yields null, which does not equal true,
            // so nothing runs; Execute follows only a true CanExecute.
            if (Command?.CanExecute(parameter) == true)
                Command.Execute(parameter);
        }

    }
}
