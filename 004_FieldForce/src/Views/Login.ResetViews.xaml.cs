/*
 * Builds, in code, the reset part of the Login page: a reason entry with a submit button, two info
 * labels, a password-reset panel, a page label and a reset-request panel, all stacked in one
 * vertical layout. No control holds its own state; each reads properties and commands by path from
 * the binding context it inherits. Every button passes the value at "Manager" as its command
 * parameter and binds its Branding to Manager.Branding. Both inner panels show only while
 * Manager.IsStandalone is true.
 */
using FieldForce.Core;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FieldForce.ViewModels;
using FieldForce.XamlControls;

namespace FieldForce.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Views\\Login.xaml")]
    public partial class Login : ViewBase
    {
        /// <summary>
        /// Creates a fresh control tree on every call, with nothing cached. No binding names a
        /// source, so all paths resolve against the BindingContext the returned layout inherits
        /// from its parent.
        /// </summary>
        private View BuildResetViews()
        {
            var reasonEntry = new EntryEx();
            // TwoWay, so text the user types is written back to ResetRequestReason on the context.
            reasonEntry.SetBinding(Entry.TextProperty, nameof(LoginViewModel.ResetRequestReason), BindingMode.TwoWay);

            var submitResetButton = new ButtonEx();
            submitResetButton.SetBinding(VisualElement.BackgroundColorProperty, "Manager.Branding.ItemBackground");
            submitResetButton.SetBinding(Button.TextColorProperty, "Manager.Branding.ItemForeground");
            submitResetButton.SetBinding(Button.BorderColorProperty, "Manager.Branding.ItemBorder");
            submitResetButton.SetBinding(Button.CommandProperty, nameof(LoginViewModel.SubmitResetCommand));
            // The command receives the object at the Manager path, not the binding context itself.
            submitResetButton.SetBinding(Button.CommandParameterProperty, "Manager");
            // TwoWay, so if the button changes its Branding value, that change is pushed back to
            // Manager.Branding.
            submitResetButton.SetBinding(ButtonEx.BrandingProperty, "Manager.Branding", BindingMode.TwoWay);

            var firstInfoLabel = new Label();
            firstInfoLabel.SetBinding(Label.TextColorProperty, "Manager.Branding.PageForeground");

            var secondInfoLabel = new Label();
            secondInfoLabel.SetBinding(Label.TextColorProperty, "Manager.Branding.PageForeground");

            var passwordResetLayout = new StackLayout();
            // TwoWay here means a change to this layout's IsVisible would also be written back to
            // Manager.IsStandalone.
            passwordResetLayout.SetBinding(VisualElement.IsVisibleProperty, "Manager.IsStandalone", BindingMode.TwoWay);

            var resetPasswordButton = new ButtonEx();
            resetPasswordButton.SetBinding(VisualElement.BackgroundColorProperty, "Manager.Branding.ItemBackground");
            resetPasswordButton.SetBinding(Button.TextColorProperty, "Manager.Branding.ItemForeground");
            resetPasswordButton.SetBinding(Button.BorderColorProperty, "Manager.Branding.ItemBorder");
            resetPasswordButton.SetBinding(Button.CommandProperty, nameof(LoginViewModel.ResetLoginPasswordCommand));
            resetPasswordButton.SetBinding(Button.CommandParameterProperty, "Manager");
            resetPasswordButton.SetBinding(ButtonEx.BrandingProperty, "Manager.Branding", BindingMode.TwoWay);

            var cancelPasswordButton = new ButtonEx();
            // Only the text colour is branded here, unlike the reset button above, which also
            // takes background and border colours.
            cancelPasswordButton.SetBinding(Button.TextColorProperty, "Manager.Branding.PageForeground");
            cancelPasswordButton.SetBinding(Button.CommandProperty, nameof(LoginViewModel.CancelPasswordCommand));
            cancelPasswordButton.SetBinding(Button.CommandParameterProperty, "Manager");
            cancelPasswordButton.SetBinding(ButtonEx.BrandingProperty, "Manager.Branding", BindingMode.TwoWay);

            // Insertion order sets the vertical order, so the reset button sits above the cancel
            // button.
            passwordResetLayout.Children.Add(resetPasswordButton);
            passwordResetLayout.Children.Add(cancelPasswordButton);

            var pageLabel = new Label();
            pageLabel.SetBinding(Label.TextProperty, nameof(LoginViewModel.Page), BindingMode.TwoWay);
            pageLabel.SetBinding(Label.TextColorProperty, "Manager.Branding.PageForeground");

            var resetRequestLayout = new StackLayout();
            // Bound to the same flag as the password-reset panel, so the two panels show and hide
            // together.
            resetRequestLayout.SetBinding(VisualElement.IsVisibleProperty, "Manager.IsStandalone", BindingMode.TwoWay);

            var requestTextEditor = new Editor();
            // A dotted path, so the editor follows RequestText on whatever object ResetRequest
            // holds at the moment.
            requestTextEditor.SetBinding(Editor.TextProperty, "ResetRequest.RequestText", BindingMode.TwoWay);
            requestTextEditor.SetBinding(Editor.TextColorProperty, "Manager.Branding.ItemForeground");

            var checkRequestResetButton = new ButtonEx();
            checkRequestResetButton.SetBinding(Button.CommandProperty, nameof(LoginViewModel.CheckRequestResetCommand));
            checkRequestResetButton.SetBinding(Button.CommandParameterProperty, "Manager");
            checkRequestResetButton.SetBinding(ButtonEx.BrandingProperty, "Manager.Branding", BindingMode.TwoWay);

            var cancelRequestResetButton = new ButtonEx();
            cancelRequestResetButton.SetBinding(Button.CommandProperty, nameof(LoginViewModel.CancelRequestResetCommand));
            cancelRequestResetButton.SetBinding(Button.CommandParameterProperty, "Manager");
            cancelRequestResetButton.SetBinding(ButtonEx.BrandingProperty, "Manager.Branding", BindingMode.TwoWay);

            resetRequestLayout.Children.Add(requestTextEditor);
            resetRequestLayout.Children.Add(checkRequestResetButton);
            resetRequestLayout.Children.Add(cancelRequestResetButton);

            // Children appear top to bottom in the order added: the reason entry first and the
            // request panel last.
            var layout = new StackLayout();
            layout.Children.Add(reasonEntry);
            layout.Children.Add(submitResetButton);
            layout.Children.Add(firstInfoLabel);
            layout.Children.Add(secondInfoLabel);
            layout.Children.Add(passwordResetLayout);
            layout.Children.Add(pageLabel);
            layout.Children.Add(resetRequestLayout);
            return layout;
        }
    }
}
