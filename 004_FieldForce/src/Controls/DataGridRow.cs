/*
 * Represents one grid row for a single iteration. It creates one cell per column, in column order,
 * and every cell reads under the same Imdb prefix. Disposing the row disposes all of its cells.
 */
namespace FieldForce.Controls
{
    using FieldForce.Core;
    using FieldForce.Model;
    using FieldForce.MessageProcessors;
    using System;
    using System.Linq;
    using FieldForce.ViewModels;

    public class DataGridRow : IDisposable
    {
        public DataGridRow(DataGridColumn[] columns, string iteration, MessageProcessor messageProcessor, string prefix, Imdb imdb)
        {
            this.Prefix = prefix;
            this.Iteration = iteration;
            // Each cell gets its column's position in the array and that column's Configuration
            // element.
            this.Cells = columns.Select((c, i) => new DataGridCell(i, messageProcessor, c.Configuration, prefix, imdb)).ToArray();
        }

        public string Prefix { get; set; }

        public string Iteration { get; set; }

        public DataGridCell[] Cells { get; set; }

        public void Dispose()
        {
            // Cells is never null after construction. When there are zero columns it is an empty
            // array.
            foreach (var cell in this.Cells)
            {
                cell.Dispose();
            }
        }
    }
}
