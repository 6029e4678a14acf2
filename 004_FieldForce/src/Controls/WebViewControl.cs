using FieldForce.Core;
using FieldForce.Model.Web;

namespace FieldForce.Controls
{
    /// <summary>
    /// A web page in the form: Location (a web address by default, or a file of the app's storage
    /// with LocationType="FileName"), ErrorLocation for a page that fails to load, Height.
    /// </summary>
    [Expose(typeof(Control))]
    public class WebViewControl : Control
    {
        public WebViewControl(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            Location = Definition.AttributeValue("Location");
            LocationType = Definition.AttributeValue("LocationType", LocationType.WebUri);
            ErrorLocation = Definition.AttributeValue("ErrorLocation");
            Height = Definition.AttributeValue("Height", -1d);
        }

        public string Location { get; private set; }

        public LocationType LocationType { get; private set; }

        public string ErrorLocation { get; private set; }

        /// <summary>
        /// The height of the page in the form; -1 (the default) for the height it takes.
        /// </summary>
        public double Height { get; private set; }
    }
}
