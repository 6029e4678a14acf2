using System.Collections.Generic;

namespace BrivaNix
{
    /// <summary>
    /// A list named by its context, e.g. "Orders" for the keys "Orders.ListItems" and "Orders.1.Name".
    /// </summary>
    public class TaapList : TaapObject
    {
        public TaapList(string context)
        {
            Context = context;
        }

        public string Context { get; set; }
        public List<TaapListItem> Items { get; set; } = new List<TaapListItem>();
    }
}
