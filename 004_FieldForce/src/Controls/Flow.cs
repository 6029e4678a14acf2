using System;
using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// A group of controls that shows only while the Imdb value of DataSource is Value ("True"
    /// unless given, any case), so a choice earlier in the form can open or close it; always
    /// shown without a DataSource. Its controls keep their values while it is hidden.
    /// </summary>
    [Expose(typeof(Control))]
    public class Flow : Dynamic
    {
        public Flow(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            var dataSource = Definition.AttributeValue("DataSource");
            if (dataSource != null)
            {
                DataSource = PrefixDataSource(dataSource);
                Value = Definition.AttributeValue("Value", "True");
                UpdateIsVisible();
                AttachDelay(UpdateIsVisible);
            }
            base.Initialise();
        }

        public string DataSource { get; private set; }

        public string Value { get; private set; }

        void UpdateIsVisible()
        {
            IsVisible = string.Equals(Imdb[DataSource], Value, StringComparison.OrdinalIgnoreCase);
        }
    }
}
