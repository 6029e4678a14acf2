using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// Controls side by side: each Row element is a row of the form holding the controls of its
    /// child elements, under the grid's prefix, in columns sized by their Width attribute (a
    /// share of the row, 1 when absent).
    /// <code>
    /// &lt;Grid&gt;
    ///   &lt;Row&gt;&lt;Text DataSource="Width" Label="Width" /&gt;&lt;Text DataSource="Height" Label="Height" /&gt;&lt;/Row&gt;
    /// &lt;/Grid&gt;
    /// </code>
    /// </summary>
    [Expose(typeof(Control))]
    public class Grid : Control
    {
        public Grid(Manager manager) : base(manager)
        {
        }

        /// <summary>
        /// The rows, read before the grid is shown.
        /// </summary>
        public Row[] Rows { get; private set; } = new Row[0];

        protected override async Task InitialiseAsync()
        {
            var rows = new List<Row>();
            foreach (var row in Definition.Elements("Row"))
                rows.Add(new Row(this, await LoadControlsAsync(MessageProcessor, Imdb, row.Elements(), Prefix)));
            Rows = rows.ToArray();
        }

        public override void OnNavigatedTo()
        {
            foreach (var control in Rows.SelectMany(r => r.Controls))
                control.OnNavigatedTo();
        }

        public override void OnNavigatedAway(bool isDisposing)
        {
            foreach (var control in Rows.SelectMany(r => r.Controls))
                control.OnNavigatedAway(isDisposing);
        }

        public override void Dispose()
        {
            foreach (var control in Rows.SelectMany(r => r.Controls))
                control.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// One row of a Grid: its controls, left to right.
        /// </summary>
        public class Row
        {
            public Row(Grid grid, Control[] controls)
            {
                Grid = grid;
                Controls = controls;
            }

            public Grid Grid { get; }

            public Control[] Controls { get; }

            /// <summary>
            /// The share of the row's width each control takes, in order.
            /// </summary>
            public double[] Widths => Controls.Select(c => Math.Max(c.Definition.AttributeValue("Width", 1d), 0.01)).ToArray();
        }
    }
}
