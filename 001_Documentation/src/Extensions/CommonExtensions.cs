using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace Documentation.Extensions
{
    /// <summary>
    /// Helpers the generator and the report definition use on data, text and XML.
    /// </summary>
    public static class CommonExtensions
    {
        /// <summary>
        /// The value of the key, or the type's default (null for text) when it is missing.
        /// </summary>
        public static TValue TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            return key != null && dictionary.TryGetValue(key, out TValue value) ? value : default(TValue);
        }

        /// <summary>
        /// The text, or fallback when it is null or empty.
        /// </summary>
        public static string Default(this string value, string fallback)
        {
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        /// <summary>
        /// The text read as a date and written in format; text that is no date is kept as it is.
        /// </summary>
        public static string DateTimeFormat(this string value, string format, CultureInfo culture)
        {
            return DateTime.TryParse(value, culture, DateTimeStyles.None, out DateTime date) ? date.ToString(format, culture) : value;
        }

        /// <summary>
        /// The attribute's value, or null when the element does not have it.
        /// </summary>
        public static string AttributeValue(this XElement element, string name)
        {
            return element.Attribute(name)?.Value;
        }
    }
}
