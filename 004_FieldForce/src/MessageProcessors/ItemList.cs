using System;
using System.Linq;
using System.Xml.Linq;
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;

namespace FieldForce.MessageProcessors
{
    /// <summary>
    /// The items of a list in the job's values that pass the list's filters, read once from an
    /// Items definition:
    /// <code>
    /// &lt;Items DataSource="Rooms" Label="Rooms"&gt;
    ///   &lt;Filter DataSource="Floor" Value="{Floor}" Label="Floor {Floor}" /&gt;
    /// &lt;/Items&gt;
    /// </code>
    /// DataSource names the list under the prefix: "{list}.ListItems" holds its indexes, each
    /// item's fields are under "{list}.{index}.". A Filter keeps the items whose field DataSource
    /// equals its Value (merged under the prefix; case is ignored); one whose Value is empty is not
    /// applied. Label is the filter's text (merged; "{DataSource}: {Value}" when absent).
    /// </summary>
    public class ItemList
    {
        public ItemList(Imdb imdb, string prefix, XElement definition)
        {
            List = BindableBase.PrefixDataSource(prefix, definition.AttributeValue("DataSource"));
            var filters = definition.Elements("Filter")
                .Select(f => new { DataSource = f.AttributeValue("DataSource"), Value = imdb.Merge(prefix, f.AttributeValue("Value")), Label = f.AttributeValue("Label") })
                .Where(f => !string.IsNullOrEmpty(f.Value))
                .ToArray();
            FilterFields = filters.Select(f => imdb.Merge(prefix, f.Label, $"{f.DataSource}: {f.Value}")).ToArray();
            FilteredIterations = (imdb[List + ".ListItems"] ?? string.Empty)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(index => $"{List}.{index.Trim()}.")
                .Where(item => filters.All(f => string.Equals(imdb[BindableBase.PrefixDataSource(item, f.DataSource)] ?? string.Empty, f.Value, StringComparison.OrdinalIgnoreCase)))
                .ToArray();
        }

        /// <summary>
        /// The list's key in the Imdb, its prefix included.
        /// </summary>
        public string List { get; }

        /// <summary>
        /// The prefixes ("{list}.{index}.") of the items that pass the filters, in the list's order.
        /// </summary>
        public string[] FilteredIterations { get; }

        /// <summary>
        /// The texts of the filters applied.
        /// </summary>
        public string[] FilterFields { get; }

        public bool HasFilter => FilterFields.Length > 0;

        /// <summary>
        /// The index of the item of that prefix: "2" for "Rooms.2.".
        /// </summary>
        public string FetchIndex(string iteration) => iteration.Substring(List.Length + 1).TrimEnd('.');
    }
}
