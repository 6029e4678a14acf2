using FieldForce.Converters;
using FieldForce.Core;
using FieldForce.ViewModels;
using Xamarin.Forms;

namespace FieldForce
{
    /// <summary>
    /// The application: registers the app's own classes, puts the view model locator and the
    /// converters into the resources, and starts the Manager on the splash page. The host passes
    /// the address of the FormsService server.
    /// </summary>
    public class App : Application
    {
        public App(string serverAddress = null)
        {
            Container.LoadAssemblies(typeof(App).Assembly);
            Resources.Add(nameof(ViewModelLocator), new ViewModelLocator());
            foreach (var converter in new IValueConverter[]
            {
                new SizeRequestConverter(), new InverseConverter(), new InverseSizeRequestConverter(), new RandomHeightConverter(),
                new LocalisationToDictionaryConverter(), new InputScopeConverter(), new TypeNameConverter(), new TimeSpanLongDisplayConverter(),
                new OpacityConverter(), new ObservationDisplayConverter(), new IsTrueStringConverter(), new HorizontalAlignmentConverter(),
                new GreaterThanConverter(), new Converters.FontSizeConverter(), new Converters.ColorConverter(), new FirstConverter(), new UploadDisplayConverter(), new IsEFolderConverter(),
                new ObservationFormattedStringConverter()
            })
            {
                Resources.Add(converter.GetType().Name, converter);
            }
            Manager = Container.Resolve<Manager>();
            Manager.ServerAddress = serverAddress;
            Manager.Start();
        }

        public Manager Manager { get; }
    }
}
