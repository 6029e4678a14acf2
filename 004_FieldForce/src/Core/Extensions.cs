using FieldForce.Model;
using Newtonsoft.Json;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using Xamarin.Forms;

namespace FieldForce.Core
{
	/// <summary>
	/// Some files import this class with "using static" and call AttributeValue(element, name)
	/// unqualified, which only a plain static method allows; the extension forms are in
	/// FieldForce.CommonExtensions. Cast stays here: in namespace FieldForce it would be found
	/// before LINQ's Cast for any IEnumerable, while beside a file's "using System.Linq" LINQ's
	/// closer match wins.
	/// </summary>
	public static class Extensions
	{
		public static string AttributeValue(XElement element, string name) => element.AttributeValue(name);

		public static T AttributeValue<T>(XElement element, string name, T defaultValue) => element.AttributeValue(name, defaultValue);

		public static T Cast<T>(this object value) => (T)value;
	}
}

namespace FieldForce
{
	/// <summary>
	/// Shared extension methods, in the root namespace so every FieldForce.* file sees them.
	/// </summary>
	public static class CommonExtensions
	{
		/// <summary>
		/// A null element reads as one without the attribute.
		/// </summary>
		public static string AttributeValue(this XElement element, string name) => element?.Attribute(name)?.Value;

		public static T AttributeValue<T>(this XElement element, string name, T defaultValue) => ParseValue(element.AttributeValue(name), defaultValue);

		public static float? AttributeValueAsNullableFloat(this XElement element, string name) => float.TryParse(element.AttributeValue(name), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : (float?)null;

		public static string ElementValue(this XElement element, string name) => element?.Element(name)?.Value;

		/// <summary>
		/// A null value, or one that does not convert to T, gives defaultValue. Numbers and dates
		/// are read in invariant culture, enum names ignore case, colours go through ParseBrush.
		/// </summary>
		static T ParseValue<T>(string value, T defaultValue)
		{
			if (value == null)
				return defaultValue;

			try
			{
				var type = typeof(T);
				if (type.IsEnum)
					return (T)Enum.Parse(type, value, true);
				if (type == typeof(Guid))
					return (T)(object)Guid.Parse(value);
				if (type == typeof(DateTime))
					return (T)(object)DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
				if (type == typeof(Color))
					return (T)(object)value.ParseBrush();
				return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			}
			catch
			{
				return defaultValue;
			}
		}

		public static bool HasContent(this string value) => !string.IsNullOrWhiteSpace(value);

		public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

		public static string IfNullOrEmpty(this string value, string defaultValue = null) => string.IsNullOrEmpty(value) ? defaultValue : value;

		// The Substring helpers return the whole string when the separator is not found.
		public static string SubstringAfter(this string value, string separator, StringComparison comparison = StringComparison.Ordinal)
		{
			var index = value?.IndexOf(separator, comparison) ?? -1;
			return index < 0 ? value : value.Substring(index + separator.Length);
		}

		public static string SubstringBefore(this string value, string separator, StringComparison comparison = StringComparison.Ordinal)
		{
			var index = value?.IndexOf(separator, comparison) ?? -1;
			return index < 0 ? value : value.Substring(0, index);
		}

		public static string LastSubstringAfter(this string value, string separator, StringComparison comparison = StringComparison.Ordinal)
		{
			var index = value?.LastIndexOf(separator, comparison) ?? -1;
			return index < 0 ? value : value.Substring(index + separator.Length);
		}

		/// <summary>
		/// Splits a comma-separated list such as "1,2,3" (the ListItems form); null or "" is an
		/// empty list.
		/// </summary>
		public static string[] CsvSplit(this string value, StringSplitOptions options = StringSplitOptions.None) => string.IsNullOrEmpty(value) ? new string[0] : value.Split(new[] { ',' }, options);

		// string.Split(string) and string.Contains(string, StringComparison), which netstandard2.0 lacks.
		public static string[] Split(this string value, string separator, StringSplitOptions options = StringSplitOptions.None) => value.Split(new[] { separator }, options);

		public static bool Contains(this string value, string part, StringComparison comparison) => value.IndexOf(part, comparison) >= 0;

		public static string Join<T>(this IEnumerable<T> values, string separator = ",") => string.Join(separator, values);

		/// <summary>
		/// Identity: one more than the highest number among the items, so "1" for an empty list.
		/// </summary>
		public static string GetNextIndex(this IEnumerable<string> items, IndexType indexType) => (items.Select(i => int.TryParse(i, out var n) ? n : 0).DefaultIfEmpty().Max() + 1).ToString(CultureInfo.InvariantCulture);

		/// <summary>
		/// The value, or default(TValue) when the key is null or absent.
		/// </summary>
		public static TValue TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key) => key != null && dictionary.TryGetValue(key, out var value) ? value : default;

		public static T TryGetValue<T>(this IDictionary<string, string> dictionary, string key, T defaultValue) => ParseValue(dictionary.TryGetValue(key), defaultValue);

		public static object TryGetValue(this ResourceDictionary dictionary, string key) => dictionary.TryGetValue(key, out var value) ? value : null;

		public static T As<T>(this object value) where T : class => value as T;

		public static string SerializeObject(this object value, Formatting formatting = Formatting.None) => JsonConvert.SerializeObject(value, formatting);

		public static string PropertyName(this LambdaExpression expression) => ((MemberExpression)expression.Body).Member.Name;

		public static IEnumerable<T> IfEmpty<T>(this IEnumerable<T> items, Func<IEnumerable<T>> alternative) => items.Any() ? items : alternative();

		public static TResult[] ToArray<T, TResult>(this IEnumerable<T> items, Func<T, TResult> selector) => items.Select(selector).ToArray();

		public static IOrderedEnumerable<T> OrderBy<T, TKey>(this IEnumerable<T> items, Func<T, TKey> keySelector, bool ascending) => ascending ? items.OrderBy(keySelector) : items.OrderByDescending(keySelector);

		/// <summary>
		/// Moves the items into the order of sorted, which must hold the same items.
		/// </summary>
		public static void SortCollection<T>(this ObservableCollection<T> collection, IEnumerable<T> sorted)
		{
			var i = 0;
			foreach (var item in sorted)
			{
				var index = collection.IndexOf(item);
				if (index != i)
					collection.Move(index, i);
				i++;
			}
		}

		/// <summary>
		/// Changes the collection into items with moves, inserts and removals, so an item equal to
		/// one already there keeps that instance and its view. A null collection is replaced.
		/// </summary>
		public static ObservableCollection<T> MergeOrReplace<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
		{
			if (collection == null)
				return new ObservableCollection<T>(items);

			var list = items.ToList();
			for (var i = 0; i < list.Count; i++)
			{
				var index = -1;
				for (var j = i; j < collection.Count && index < 0; j++)
					if (Equals(collection[j], list[i]))
						index = j;

				if (index < 0)
					collection.Insert(i, list[i]);
				else if (index != i)
					collection.Move(index, i);
			}

			while (collection.Count > list.Count)
				collection.RemoveAt(list.Count);

			return collection;
		}

		/// <summary>
		/// Reads a colour as XAML does: "#RGB", "#RRGGBB", "#AARRGGBB", a colour name, rgb(...) or
		/// hsl(...). Text that is not a colour throws.
		/// </summary>
		public static Color ParseBrush(this string value) => (Color)new ColorTypeConverter().ConvertFromInvariantString(value);

		public static Color? TryParseBrush(this string value)
		{
			try
			{
				return string.IsNullOrWhiteSpace(value) ? (Color?)null : value.ParseBrush();
			}
			catch
			{
				return null;
			}
		}

		public static Color WithOpacity(this Color color, double opacity) => new Color(color.R, color.G, color.B, opacity);

		/// <summary>
		/// The opaque colour that this colour shows when drawn at the opacity over white.
		/// </summary>
		public static Color BlendOpacity(this Color color, double opacity) => new Color(1 - (1 - color.R) * opacity, 1 - (1 - color.G) * opacity, 1 - (1 - color.B) * opacity);

		public static string ToHexString(this Color color) => color.ToHex();

		/// <summary>
		/// The sources ship no icon set (no name-to-path table), so every name gives null and
		/// nothing is drawn. An Icon made from path data (ShapeDisplay.Path) draws with ToSKPath.
		/// </summary>
		public static Icon ToIcon(this string name) => null;

		/// <summary>
		/// The icon's SVG path data scaled to fit width x height, keeping its aspect ratio, centred.
		/// Width and Height give the path's box; when they are 0 the path's own bounds are used.
		/// </summary>
		public static SKPath ToSKPath(this Icon icon, float width, float height)
		{
			var path = SKPath.ParseSvgPathData(icon.Path ?? "") ?? new SKPath();
			var box = icon.Width > 0 && icon.Height > 0 ? new SKRect(0, 0, icon.Width, icon.Height) : path.Bounds;
			if (box.Width <= 0 || box.Height <= 0)
				return path;

			var scale = Math.Min(width / box.Width, height / box.Height);
			path.Transform(SKMatrix.CreateTranslation(-box.Left, -box.Top)
				.PostConcat(SKMatrix.CreateScale(scale, scale))
				.PostConcat(SKMatrix.CreateTranslation((width - box.Width * scale) / 2, (height - box.Height * scale) / 2)));
			return path;
		}
	}
}
