/*
 * Holds one grid column's settings, which DataGrid reads from a column element, together with that
 * element itself for building cells. Label raises a change notification, so updates from the
 * localisation hub reach the grid.
 */
namespace FieldForce.Controls
{
    using System.Xml.Linq;
    using FieldForce.Core;

    public class DataGridColumn : NotifyBase
    {
        private string _label;

        public string Label
        {
            get => this._label;
            set => this.SetProperty(ref this._label, value);
        }

        public string LocalisationId { get; set; }

        public int Width { get; set; }

        public bool IsFixedWidth { get; set; }

        public XElement Configuration { get; set; }

        public string DataSource { get; set; }

        public bool AllowSort { get; set; }
    }
}
