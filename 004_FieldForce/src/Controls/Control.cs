using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.MessageProcessors;
using FieldForce.Model;
using FieldForce.XamlControls;
using Xamarin.Forms;

namespace FieldForce.Controls
{
    /// <summary>
    /// A control of a form: the class registered with [Expose(typeof(Control))] under its XML
    /// element's name. Initialise reads its Definition and binds its properties to keys of the
    /// message's Imdb under Prefix.
    /// </summary>
    public abstract class Control : BindableBase
    {
        readonly List<IDisposable> _bindings = new List<IDisposable>();
        string _label;
        bool _isVisible = true;

        protected Control(Manager manager)
        {
            Manager = manager;
        }

        public Manager Manager { get; }

        public MessageProcessor MessageProcessor { get; private set; }

        public XElement Definition { get; private set; }

        /// <summary>
        /// True while Initialise runs, so setters can tell the first values from the user's.
        /// </summary>
        public bool IsInitialising { get; private set; }

        public string Label
        {
            get => _label;
            set => SetProperty(ref _label, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        public ResponsiveMode ResponsiveMode { get; private set; }

        public double ResponsiveLabelWidth { get; private set; }

        public double ResponsiveSnapWidth { get; private set; }

        public TextAlignment ExpandedLabelAlignment { get; private set; }

        public TextAlignment CollapsedLabelAlignment { get; private set; }

        protected virtual void Initialise()
        {
        }

        /// <summary>
        /// Runs after Initialise, for controls whose first values need waiting for.
        /// </summary>
        protected virtual Task InitialiseAsync()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The form page showing the control has been shown.
        /// </summary>
        public virtual void OnNavigatedTo()
        {
        }

        /// <summary>
        /// The form page showing the control has been left; isDisposing when it is gone for good.
        /// </summary>
        public virtual void OnNavigatedAway(bool isDisposing)
        {
        }

        public override void Dispose()
        {
            foreach (var binding in _bindings)
                binding.Dispose();
            _bindings.Clear();
            base.Dispose();
        }

        /// <summary>
        /// The Imdb key of dataSource under this control's prefix.
        /// </summary>
        protected string PrefixDataSource(string dataSource) => PrefixDataSource(Prefix, dataSource);

        /// <summary>
        /// Sets the property to the current language's text of localisationId (defaultValue when it
        /// has none), merged with the Imdb's {fields}, again whenever either changes.
        /// </summary>
        protected void CreateLocalisationBinding(Expression<Func<string>> targetProperty, string localisationId, string defaultValue = null)
        {
            _bindings.Add(new LocalisationHub<Manager, Control>(Manager, m => m.CurrentLocalisation, this, targetProperty, Imdb, Prefix, localisationId, defaultValue));
        }

        /// <summary>
        /// Runs update after the Imdb changes, as AttachDelay does, for updates that wait.
        /// </summary>
        protected void AsyncAttachDelay(Func<Task> update)
        {
            AttachDelay(async () =>
            {
                try
                {
                    await update();
                }
                catch (Exception ex)
                {
                    Manager.Log(ex);
                }
            });
        }

        /// <summary>
        /// The control of the definition, or null when its element names no control.
        /// </summary>
        public static async Task<Control> LoadControlAsync(MessageProcessor messageProcessor, XElement definition, string prefix, Imdb imdb)
        {
            return (await LoadControlsAsync(messageProcessor, imdb, new[] { definition }, prefix)).FirstOrDefault();
        }

        /// <summary>
        /// The controls of the definitions, in order; elements that name no control are skipped.
        /// </summary>
        public static async Task<Control[]> LoadControlsAsync(MessageProcessor messageProcessor, Imdb imdb, IEnumerable<XElement> definitions, string prefix)
        {
            var controls = new List<Control>();
            foreach (var definition in definitions)
            {
                var control = Container.Resolve<Control>(definition.Name.LocalName);
                if (control == null)
                    continue;
                control.MessageProcessor = messageProcessor;
                control.Imdb = imdb;
                control.Prefix = prefix;
                control.Definition = definition;
                control.ResponsiveMode = definition.AttributeValue("ResponsiveMode", ResponsiveMode.Auto);
                control.ResponsiveLabelWidth = definition.AttributeValue("LabelWidth", 200d);
                control.ResponsiveSnapWidth = definition.AttributeValue("SnapWidth", 770d);
                control.ExpandedLabelAlignment = definition.AttributeValue("ExpandedLabelAlignment", TextAlignment.End);
                control.CollapsedLabelAlignment = definition.AttributeValue("CollapsedLabelAlignment", TextAlignment.Start);
                control.IsInitialising = true;
                try
                {
                    control.Initialise();
                    await control.InitialiseAsync();
                }
                finally
                {
                    control.IsInitialising = false;
                }
                controls.Add(control);
            }
            return controls.ToArray();
        }
    }
}
