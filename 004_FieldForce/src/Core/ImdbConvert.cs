/*
 * Flattens an object graph into a string-to-string dictionary keyed by dotted property paths, and
 * rebuilds objects from such a dictionary. Serialize walks public instance properties recursively,
 * writing each object's type name under its own path, scalars as invariant or round-trip text, and
 * collections as numbered child paths plus a ListItems index. Deserialize walks the declared
 * property types of the target using the same key shapes, so both halves must change together. An
 * object is only rebuilt when its path holds a non-empty type marker.
 */
using FieldForce.Model;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace FieldForce.Core
{
    public static class ImdbConvert
    {
        /// <summary>
        /// Entry point: the root path segment is the runtime type's name, so an Order becomes keys
        /// such as "Order", "Order.Name" and "Order.Address.City".
        /// </summary>
        public static Dictionary<string, string> Serialize<T>(T value) where T : class
        {
            Dictionary<string, string> imdb = new Dictionary<string, string>();
            Serialize(value, imdb);
            return imdb;
        }

        /// <summary>
        /// prefix is the parent's dotted path ending in a dot, and propertyName is this object's
        /// own segment; together they form this object's key. A null value writes nothing, not even
        /// its type marker, which is what lets Deserialize return null for it.
        /// </summary>
        private static void Serialize<T>(T value, Dictionary<string, string> imdb, string prefix = null, string propertyName = null) where T : class
        {
            if (value == null)
                return;

            Type type = value.GetType();

            if (propertyName == null)
                propertyName = type.Name;

            // The type marker: its value is the runtime type name, but Deserialize only checks
            // that it is present and non-empty.
            imdb[prefix + propertyName] = type.Name;

            foreach (var propertyItem in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                object propertyValue = propertyItem.GetValue(value);

                if (propertyValue == null)
                {
                    // Null properties are recorded as a null entry; Deserialize then leaves the
                    // property at its constructor default.
                    imdb[prefix + propertyName + "." + propertyItem.Name] = null;
                    continue;
                }

                // Strings must be handled before the IEnumerable branch, since string implements
                // IEnumerable and would otherwise be written out as characters.
                if (propertyValue is string)
                {
                    string s = (string)propertyValue;
                    imdb[prefix + propertyName + "." + propertyItem.Name] = s;
                    continue;
                }

                if (propertyValue is bool)
                {
                    bool b = (bool)propertyValue;
                    imdb[prefix + propertyName + "." + propertyItem.Name] = b.ToString();
                    continue;
                }

                if (propertyValue is DateTime)
                {
                    DateTime d = (DateTime)propertyValue;
                    // Round-trip format keeps the DateTimeKind and full precision so the value
                    // parses back unchanged.
                    imdb[prefix + propertyName + "." + propertyItem.Name] = d.ToString("O");
                    continue;
                }

                if (propertyValue is Guid)
                {
                    Guid g = (Guid)propertyValue;
                    imdb[prefix + propertyName + "." + propertyItem.Name] = g.ToString();
                    continue;
                }

                if (propertyValue is int)
                {
                    int i = (int)propertyValue;
                    // Invariant culture keeps the text independent of the machine's number
                    // formatting.
                    imdb[prefix + propertyName + "." + propertyItem.Name] = i.ToString(CultureInfo.InvariantCulture);
                    continue;
                }

                if (propertyValue is double)
                {
                    double d = (double)propertyValue;
                    imdb[prefix + propertyName + "." + propertyItem.Name] = d.ToString(CultureInfo.InvariantCulture);
                    continue;
                }

                // Any other enumerable is written as numbered children. Example: property Items
                // with two elements under Order gives child roots "Order.Items.1" and
                // "Order.Items.2", plus "Order.Items.ListItems" = "1,2"; an empty collection
                // writes ListItems as an empty string.
                if (propertyValue is IEnumerable)
                {
                    IEnumerable list = (IEnumerable)propertyValue;
                    int i = 0;
                    foreach (object listItem in list)
                    {
                        // Indexes start at 1 and are incremented before use; a null element writes
                        // no keys but still takes its index, so it comes back as a null entry.
                        i++;
                        Serialize(listItem, imdb, prefix + propertyName + ".", string.Format("{0}.{1}", propertyItem.Name, i));
                        
                    }
                    imdb[prefix + propertyName + "." + propertyItem.Name + ".ListItems"] = string.Join(",", Enumerable.Range(1, i));
                    continue;
                }

                // Any value not matched above is treated as a nested object and recursed into one
                // path level deeper.
                Serialize(propertyValue, imdb, prefix + propertyName + ".", propertyItem.Name);
            }
        }


        /// <summary>
        /// prefix lets a caller read a subtree stored under a longer path; the root segment is
        /// typeof(T).Name, so it must match the runtime type name that was serialized.
        /// </summary>
        public static T Deserialize<T>(Dictionary<string, string> imdb, string prefix = null) where T : class, new()
        {
            return (T)Deserialize(typeof(T), imdb, prefix);
        }
        /// <summary>
        /// Builds an instance of the declared type, not the type named in the marker, so that type
        /// needs a public parameterless constructor.
        /// </summary>
        private static object Deserialize(Type type, Dictionary<string, string> imdb, string prefix = null, string propertyName = null)
        {
            if (propertyName == null)
                propertyName = type.Name;

            imdb.TryGetValue(prefix + propertyName, out string typeValue);

            // A missing or empty marker means the object was null or never written, so nothing is
            // created.
            if (string.IsNullOrEmpty(typeValue))
                return null;

            object retval = Activator.CreateInstance(type);

            foreach (var propertyItem in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                object propertyValue = null;

                // A missing key leaves propertyItemValue null; every TryParse below then fails, so
                // the property keeps its default.
                imdb.TryGetValue(prefix + propertyName + "." + propertyItem.Name, out string propertyItemValue);

                Type elementType = propertyItem.PropertyType;

                if (elementType != null)
                {
                    if (elementType == typeof(string))
                    {
                        propertyValue = propertyItemValue;
                    }
                    else if (elementType == typeof(bool))
                    {
                        if (bool.TryParse(propertyItemValue, out bool result) == true)
                        {
                            propertyValue = result;
                        }
                    }
                    else if (elementType == typeof(DateTime))
                    {
                        // Parsed with round-trip style, matching the format the value was
                        // written in.
                        if (DateTime.TryParse(propertyItemValue, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime result) == true)
                        {
                            propertyValue = result;
                        }
                    }
                    else if (elementType == typeof(Guid))
                    {
                        if (Guid.TryParse(propertyItemValue, out Guid result) == true)
                        {
                            propertyValue = result;
                        }
                    }
                    else if (elementType == typeof(int))
                    {
                        if (int.TryParse(propertyItemValue, out int result) == true)
                        {
                            propertyValue = result;
                        }
                    }
                    else if (elementType == typeof(double))
                    {
                        // Accepts the exponent form and invariant text produced by Serialize;
                        // thousands separators are tolerated as well.
                        if (double.TryParse(propertyItemValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double result) == true)
                        {
                            propertyValue = result;
                        }
                    }
                    else if ((elementType.IsGenericType == true) && (elementType.GetGenericTypeDefinition() == typeof(List<>)))
                    {
                        // The ListItems index decides which numbered children are read; a missing
                        // index yields an empty list rather than null, so a List property is
                        // always assigned.
                        imdb.TryGetValue(prefix + propertyName + "." + propertyItem.Name + ".ListItems", out string propertyType);

                        string[] listItems = propertyType?.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries) ?? new string[0];

                        var list = (IList)Activator.CreateInstance(propertyItem.PropertyType);

                        foreach (var listItem in listItems)
                        {
                            object v = Deserialize(propertyItem.PropertyType.GetGenericArguments()[0], imdb, prefix + propertyName + ".", propertyItem.Name + "." + listItem);
                            list.Add(v);
                        }

                        propertyValue = list;
                    }
                    else if (elementType.IsArray == true)
                    {
                        imdb.TryGetValue(prefix + propertyName + "." + propertyItem.Name + ".ListItems", out string propertyType);

                        string[] listItems = propertyType?.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries) ?? new string[0];

                        // The array length comes from the index count, and each listed index fills
                        // the next slot in order.
                        var arrayValue = Array.CreateInstance(propertyItem.PropertyType.GetElementType(), listItems.Length);

                        int i = 0;
                        foreach (var listItem in listItems)
                        {
                            object v = Deserialize(propertyItem.PropertyType.GetElementType(), imdb, prefix + propertyName + ".", propertyItem.Name + "." + listItem);
                            arrayValue.SetValue(v, i);
                            i++;
                        }

                        propertyValue = arrayValue;
                    }
                    else
                    {
                        // Any other property type is read as a nested object one level deeper.
                        propertyValue = Deserialize(propertyItem.PropertyType, imdb, prefix + propertyName + ".", propertyItem.Name);
                    }
                }
                else
                {
                    propertyValue = Deserialize(propertyItem.PropertyType, imdb, prefix + propertyName + ".", propertyItem.Name);
                }

                // Only non-null results are assigned, so failed parses and absent nested objects
                // never overwrite initial values; GetSetMethod returns only a public setter, so
                // any property that receives a value needs one.
                if (propertyValue != null)
                {
                    propertyItem.GetSetMethod().Invoke(retval, new object[] { propertyValue });
                }
            }

            return retval;
        }
    }
}
