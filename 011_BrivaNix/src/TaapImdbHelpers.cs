/*
 * Turns a flat string-to-string dictionary whose dotted keys describe nested lists into a tree of
 * TaapList, TaapListItem and TaapValue objects. Helpers also remove such a list from the
 * dictionary and merge dictionaries. A list at context "Orders" has an index key
 * "Orders.ListItems" that holds comma-separated item indexes. Each item's entries sit under
 * "Orders.<index>.". A key ending in ".ListItems" inside an item marks a child list, which GetList
 * builds by calling itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrivaNix
{
    internal static class TaapImdbHelpers
    {
        /// <summary>
        /// Scans the whole dictionary again for every item and hands child lists to GetList with
        /// the full dictionary. A key is kept as a property only if its remainder does not start
        /// with a child list's name; no trailing dot is required for that match.
        /// </summary>
        public static TaapList GetList2(string context, Dictionary<string, string> IMDB)
        {
            if (context.EndsWith(".ListItems"))
            {
                // ".ListItems" is 10 characters long, so callers may pass either the list's base
                // context or its index key. For example, "Orders.ListItems" becomes "Orders".
                context = context.Remove(context.Length - 10);
            }

            var listsKey = context + ".ListItems";
            if (!IMDB.ContainsKey(listsKey))
            {
                return new TaapList(context);
            }

            // Empty entries are dropped, so an index value of "" gives an empty list and "1,,2"
            // gives only items 1 and 2.
            var listIndexes = IMDB[listsKey].Split(',').Where(e => e != "");
            var listItems = new List<TaapListItem>();

            foreach (var index in listIndexes)
            {
                // The two-part test keeps only direct child lists, such as "Lines.ListItems".
                // Deeper index keys are left to the recursive call.
                var tempLists = IMDB.Where(kp => kp.Key.StartsWith(context + "." + index + ".") && kp.Key.EndsWith(".ListItems") && kp.Key.Replace(context + "." + index + ".", "").Split('.').Length == 2);
                var properties = IMDB.Where(k =>
                {
                    if (!k.Key.StartsWith(context + "." + index + "."))
                    {
                        return false;
                    }

                    foreach (var tempList in tempLists)
                    {
                        if (k.Key.Replace(context + "." + index + ".", "").StartsWith(tempList.Key.Replace(context + "." + index + ".", "").Replace(".ListItems", "")))
                        {
                            return false;
                        }
                    }

                    return true;
                });

                var childObjects = new ValidatedList<TaapObject>();

                foreach (var tempList in tempLists)
                {
                    var childList = GetList(tempList.Key, IMDB);
                    childList.Context = childList.Context.Replace(context + "." + index + ".", "");
                    childObjects.Add(childList);
                }

                foreach (var property in properties)
                {
                    childObjects.Add(new TaapValue(property.Key.Replace(context + "." + index + ".", ""), property.Value));
                }

                var item = new TaapListItem(index);
                item.Children = childObjects;
                listItems.Add(item);
            }


            return new TaapList(context) {Items = listItems};
        }

        /// <summary>
        /// Example: take {"Orders.ListItems":"1", "Orders.1.Name":"A",
        /// "Orders.1.Lines.ListItems":"5", "Orders.1.Lines.5.Qty":"3"}. Item 1 gets a TaapValue
        /// "Name"="A" and a child list "Lines" whose item 5 holds "Qty"="3".
        /// </summary>
        public static TaapList GetList(string context, Dictionary<string, string> IMDB)
        {
            if (context.EndsWith(".ListItems"))
            {
                context = context.Remove(context.Length - 10);
            }

            var listsKey = context + ".ListItems";
            if (!IMDB.ContainsKey(listsKey))
            {
                return new TaapList(context);
            }

            var listIndexes = IMDB[listsKey].Split(',').Where(e => e != "");
            var listItems = new List<TaapListItem>();


            foreach (var index in listIndexes)
            {
                var listItemPrefix = context + "." + index + ".";

                var childObjects = new ValidatedList<TaapObject>();

                // The dictionary is built at once, so the recursive call searches only this item's
                // keys rather than the whole input.
                var itemProps = IMDB.Where(kp => kp.Key.StartsWith(listItemPrefix)).ToDictionary(kp => kp.Key, kp => kp.Value);

                var childListIndexers = itemProps.Where(kp =>
                {
                    // The remainder "Lines.ListItems" splits into 2 parts and counts as a direct
                    // child list. The remainder "Lines.5.Tags.ListItems" splits into 4 parts and
                    // is handled inside the Lines recursion.
                    if (kp.Key.EndsWith(".ListItems") && kp.Key.Replace(listItemPrefix, "").Split('.').Length == 2)
                    {
                        return true;
                    }

                    return false;
                });

                foreach (var childListIndexer in childListIndexers)
                {
                    var childList = GetList(childListIndexer.Key, itemProps);
                    // This trims "Orders.1.Lines" down to the item-relative name "Lines".
                    childList.Context = childList.Context.Substring(listItemPrefix.Length);
                    childObjects.Add(childList);
                }

                var childPropertyIndexers = itemProps.Where(kp =>
                {
                    foreach (var childListIndexer in childListIndexers)
                    {
                        // Taking 9 characters off removes "ListItems" but keeps the dot, so the
                        // prefix is "Orders.1.Lines.". That excludes the child's index key and
                        // every nested key, but not a sibling such as "Orders.1.LinesTotal".
                        if (kp.Key.StartsWith(childListIndexer.Key.Remove(childListIndexer.Key.Length - 9)))
                        {
                            return false;
                        }
                    }

                    return true;
                });

                foreach (var childPropertyIndexer in childPropertyIndexers)
                {
                    var prop = childPropertyIndexer.Key.Substring(listItemPrefix.Length);
                    childObjects.Add(new TaapValue(prop, childPropertyIndexer.Value));
                }


                var item = new TaapListItem(index);
                item.Children = childObjects;
                listItems.Add(item);
            }


            return new TaapList(context) {Items = listItems};
        }

        /// <summary>
        /// Changes the passed dictionary in place and returns that same instance. If there is no
        /// index key for the context, nothing is removed.
        /// </summary>
        public static Dictionary<string, string> RemoveListKeys(string context, Dictionary<string, string> imdb)
        {
            if (context.EndsWith(".ListItems"))
            {
                context = context.Remove(context.Length - 10);
            }

            imdb.TryGetValue(context + ".ListItems", out var listValue);
            var listIndexers = listValue?.Split(',');

            if (listIndexers == null)
            {
                return imdb;
            }

            imdb.Remove(context + ".ListItems");
            foreach (var index in listIndexers)
            {
                // The keys are copied with ToList because removing entries from a Dictionary while
                // enumerating its Keys throws InvalidOperationException.
                var subkeys = imdb.Keys.Where(k => k.StartsWith(context + "." + index + ".")).ToList();
                foreach (var subkey in subkeys)
                {
                    imdb.Remove(subkey);
                }
            }

            return imdb;
        }

        /// <summary>
        /// Copies into a fresh dictionary, so target is left unchanged. Later dictionaries
        /// overwrite earlier values for the same key, and the copy uses the default string
        /// comparer.
        /// </summary>
        public static Dictionary<string, string> Merge(Dictionary<string, string> target, params Dictionary<string, string>[] mergers)
        {
            var newD = new Dictionary<string, string>();
            foreach (var kp in target) newD[kp.Key] = kp.Value;

            foreach (var merger in mergers)
            {
                foreach (var kp in merger) newD[kp.Key] = kp.Value;
            }

            return newD;
        }
    }
}
