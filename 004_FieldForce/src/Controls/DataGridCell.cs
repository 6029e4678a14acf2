/*
 * Holds one grid cell: the position of its column and the control loaded from that column's XML at
 * the row's prefix. The control is loaded in the background when the cell is constructed, and
 * disposing the cell disposes that control.
 */
namespace FieldForce.Controls
{
    using FieldForce.Core;
    using FieldForce.Model;
    using System;
    using System.Xml.Linq;

    public class DataGridCell : IDisposable
    {
        public DataGridCell(int column, FieldForce.MessageProcessors.MessageProcessor messageProcessor, XElement definition, string prefix, Imdb imdb)
        {
            this.Column = column;
            this.LoadControl(messageProcessor, definition, prefix, imdb);
        }

        /// <summary>
        /// Because this is async void, the constructor returns before Control is set. Control stays
        /// null until loading finishes, and stays null for good if loading fails, in which case the
        /// error is only logged.
        /// </summary>
        private async void LoadControl(FieldForce.MessageProcessors.MessageProcessor messageProcessor, XElement definition, string prefix, Imdb imdb)
        {
            try
            {
                this.Control = await Controls.Control.LoadControlAsync(messageProcessor, definition, prefix, imdb);
            }
            catch (Exception ex)
            {
                Container.Resolve<Manager>().Log(ex);
            }
        }

        public int Column { get; set; }

        public Control Control { get; set; }

        public void Dispose()
        {
            // Control may still be null here if loading has not finished or has failed.
            this.Control?.Dispose();
        }
    }
}
