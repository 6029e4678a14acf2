using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    using Binding = Xamarin.Forms.Binding;
    using Axle = FieldForce.Controls.Axle;
    using VehicleTyres = FieldForce.Controls.VehicleTyres;
    using Wheel = FieldForce.Controls.Wheel;
    /// <summary>
    /// One axle of a VehicleTyres control: its name over its wheels side by side, each a button
    /// showing the wheel's position and tyre (make, wheel size and type, tyre type, depth) that
    /// opens the wheel on the wheel page (the VehicleTyres' SelectWheelCommand).
    /// </summary>
    public class AxleViewer : ContentView
    {
        public static readonly BindableProperty VehicleTyresProperty = BindableProperty.Create(nameof(VehicleTyres), typeof(VehicleTyres), typeof(AxleViewer), propertyChanged: (s, o, n) => ((AxleViewer)s).Build());
        public static readonly BindableProperty AxleProperty = BindableProperty.Create(nameof(Axle), typeof(Axle), typeof(AxleViewer), propertyChanged: (s, o, n) => ((AxleViewer)s).Build());

        public VehicleTyres VehicleTyres { get => (VehicleTyres)GetValue(VehicleTyresProperty); set => SetValue(VehicleTyresProperty, value); }

        public Axle Axle { get => (Axle)GetValue(AxleProperty); set => SetValue(AxleProperty, value); }

        void Build()
        {
            var vehicleTyres = VehicleTyres;
            var axle = Axle;
            if (vehicleTyres == null || axle == null)
            {
                Content = null;
                return;
            }
            var wheels = new Grid { ColumnSpacing = 6 };
            foreach (var wheel in axle.Wheels)
            {
                wheels.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                var button = new ContentButton { Manager = vehicleTyres.Manager, Branding = vehicleTyres.Manager.Branding, Command = vehicleTyres.SelectWheelCommand, CommandParameter = wheel, Padding = 6 };
                var lines = new StackLayout { Spacing = 2, BindingContext = wheel };
                lines.Children.Add(Line(nameof(Wheel.Position), button, FontAttributes.Bold));
                foreach (var field in new[] { nameof(Wheel.Make), nameof(Wheel.WheelSize), nameof(Wheel.WheelType), nameof(Wheel.TyreType), nameof(Wheel.Depth) })
                {
                    lines.Children.Add(Line(field, button, FontAttributes.None));
                }
                button.Content = lines;
                wheels.Children.Add(button, wheels.ColumnDefinitions.Count - 1, 0);
            }
            var layout = new StackLayout { Spacing = 3 };
            if (!string.IsNullOrEmpty(axle.Name))
            {
                layout.Children.Add(new Label { Text = axle.Name, TextColor = vehicleTyres.Manager.Branding.PageForeground });
            }
            layout.Children.Add(wheels);
            Content = layout;
        }

        /// <summary>
        /// A label showing the wheel's field in the button's foreground colour.
        /// </summary>
        static Label Line(string field, ContentButton button, FontAttributes attributes)
        {
            var label = new Label { FontAttributes = attributes };
            label.SetBinding(Label.TextProperty, field);
            label.SetBinding(Label.TextColorProperty, new Binding(nameof(ContentButton.ForegroundColor), source: button));
            return label;
        }
    }
}
