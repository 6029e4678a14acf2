using System.Collections.Generic;

namespace BrivaNix.CoreBlocks.Utils
{
    public class LorsarixList : TaapList
    {
        public LorsarixList(TaapList list)
            : base(list.Context)
        {
            Items = list.Items;
        }

        /// <summary>
        /// The list as flat keys, each starting with prefix and the list's context.
        /// </summary>
        public Dictionary<string, string> GetRaw(string prefix)
        {
            var raw = new Dictionary<string, string>();
            AddRaw(raw, prefix + Context, this);
            return raw;
        }

        private static void AddRaw(Dictionary<string, string> raw, string context, TaapList list)
        {
            var indexes = new List<string>();

            foreach (var item in list.Items)
            {
                indexes.Add(item.Index);

                foreach (var child in item.Children)
                {
                    if (child is TaapList childList)
                    {
                        AddRaw(raw, $"{context}.{item.Index}.{childList.Context}", childList);
                    }
                    else if (child is TaapValue value)
                    {
                        raw[$"{context}.{item.Index}.{value.Key}"] = value.Value;
                    }
                }
            }

            raw[context + ".ListItems"] = string.Join(",", indexes);
        }
    }
}
