using System;
using System.Linq;
using FieldForce.Core;
using FieldForce.Model.Header;
using Layout = FieldForce.Model.Header.Layout;

namespace FieldForce.Controls
{
    /// <summary>
    /// The layouts of the items of a list in the job's values, for a control showing them: one
    /// per index of "{list}.ListItems", over that item's values (prefix "{list}.{index}."), its
    /// Id the index. The layout of an index still listed is kept; the others are disposed.
    /// </summary>
    public class ItemLayouts : IDisposable
    {
        readonly Control _control;
        readonly LayoutDefinition _definition;

        /// <param name="list">The list's key, prefixed, without ".ListItems".</param>
        public ItemLayouts(Control control, string list, LayoutDefinition definition)
        {
            _control = control;
            List = list;
            _definition = definition;
        }

        public string List { get; }

        /// <summary>
        /// The layouts in the list's order.
        /// </summary>
        public Layout[] Layouts { get; private set; } = new Layout[0];

        /// <summary>
        /// The prefix of the values of the item of that index.
        /// </summary>
        public string FetchPrefix(string index) => $"{List}.{index}.";

        /// <summary>
        /// Reads the indexes of the list's ListItems text; false when they are the ones shown.
        /// </summary>
        public bool Update(string listItems)
        {
            var indexes = listItems.CsvSplit(StringSplitOptions.RemoveEmptyEntries).Select(i => i.Trim()).Where(i => i.Length > 0).Distinct().ToArray();
            if (indexes.SequenceEqual(Layouts.Select(l => l.Id)))
                return false;
            var old = Layouts;
            Layouts = indexes.Select(index => old.FirstOrDefault(l => l.Id == index) ?? Create(index)).ToArray();
            foreach (var layout in old.Except(Layouts))
                layout.Dispose();
            return true;
        }

        Layout Create(string index)
        {
            var processor = _control.MessageProcessor;
            return new Layout(_control.Manager, m => ((Manager)m).CurrentLocalisation, _control.Manager, processor.MessageProcessorViewModel.Message, _control.Imdb, index, FetchPrefix(index), _definition, processor);
        }

        /// <summary>
        /// Whether a text the layout shows (its fields' values, its labels, those of its nested
        /// layouts) holds search, case ignored; every layout does for an empty search.
        /// </summary>
        public static bool Matches(Layout layout, string search)
        {
            if (!search.HasContent())
                return true;
            return layout.Fields.Select(f => f.Value).Concat(layout.Labels.Select(l => l.Label)).Any(t => t?.Contains(search, StringComparison.CurrentCultureIgnoreCase) == true)
                || layout.Layouts.Any(l => Matches(l, search));
        }

        public void Dispose()
        {
            foreach (var layout in Layouts)
                layout.Dispose();
            Layouts = new Layout[0];
        }
    }
}
