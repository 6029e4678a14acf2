using System.Collections;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FieldForce.Core;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// How the option buttons pick one of their items: the only one at once, else the one chosen
    /// in an action sheet of the items' DisplayField texts.
    /// </summary>
    static class OptionsPicker
    {
        /// <summary>
        /// The item picked; null when there are none or the sheet was cancelled.
        /// </summary>
        public static async Task<object> PickAsync(Manager manager, string title, IEnumerable itemsSource, string displayField)
        {
            var items = itemsSource?.Cast<object>().ToArray() ?? new object[0];
            if (items.Length == 0 || manager == null)
                return null;
            if (items.Length == 1)
                return items[0];
            var texts = items.Select(i => displayField == null ? i?.ToString() : i?.GetType().GetRuntimeProperty(displayField)?.GetValue(i)?.ToString()).ToArray();
            var index = System.Array.IndexOf(texts, await manager.DisplayActionSheetAsync(manager.CurrentLocalisation, title, "Messages.Cancel", texts));
            return index < 0 ? null : items[index];
        }
    }
}
