using System.Collections;
using System.Linq;
using FieldForce.Core;
using FieldForce.ViewModels;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// The form actions of the job's page footer: a button each, showing the action's Label and
    /// Icon, that executes it.
    /// </summary>
    public class CollapsingFormActionsView : ContentView
    {
        public static readonly BindableProperty MessageProcessorViewModelProperty = BindableProperty.Create(nameof(MessageProcessorViewModel), typeof(MessageProcessorViewModel), typeof(CollapsingFormActionsView), null, propertyChanged: (s, o, n) => ((CollapsingFormActionsView)s).Build());
        public static readonly BindableProperty FormActionsProperty = BindableProperty.Create(nameof(FormActions), typeof(IEnumerable), typeof(CollapsingFormActionsView), null, propertyChanged: (s, o, n) => ((CollapsingFormActionsView)s).Build());
        public static readonly BindableProperty ManagerProperty = BindableProperty.Create(nameof(Manager), typeof(Manager), typeof(CollapsingFormActionsView), null, propertyChanged: (s, o, n) => ((CollapsingFormActionsView)s).Build());

        public MessageProcessorViewModel MessageProcessorViewModel { get => (MessageProcessorViewModel)GetValue(MessageProcessorViewModelProperty); set => SetValue(MessageProcessorViewModelProperty, value); }

        public IEnumerable FormActions { get => (IEnumerable)GetValue(FormActionsProperty); set => SetValue(FormActionsProperty, value); }

        public Manager Manager { get => (Manager)GetValue(ManagerProperty); set => SetValue(ManagerProperty, value); }

        void Build()
        {
            var buttons = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };
            foreach (var action in FormActions?.OfType<Model.FormAction>() ?? Enumerable.Empty<Model.FormAction>())
            {
                buttons.Children.Add(new HeaderButton
                {
                    Manager = Manager,
                    Branding = Manager?.Branding,
                    IsHeader = true,
                    Icon = action.Icon,
                    Text = action.Label,
                    Command = MessageProcessorViewModel?.ExecuteFormActionCommand,
                    CommandParameter = action
                });
            }
            Content = buttons;
        }
    }
}
