using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using FieldForce.Binding;
using FieldForce.ViewModels;

namespace FieldForce.Model
{
    /// <summary>
    /// The in-memory data base of a message: its values by key. Reading a missing (or null) key
    /// gives null.
    /// A list is kept as "{list}.ListItems", the comma-separated indexes of its items, each item's
    /// fields under the prefix "{list}.{index}.".
    /// </summary>
    public class Imdb : Dictionary<string, string>
    {
        readonly List<KeyValuePair<object, Action>> _listeners = new List<KeyValuePair<object, Action>>();
        readonly Imdb _parent;
        readonly HashSet<string> _changes = new HashSet<string>();

        public Imdb()
        {
        }

        public Imdb(IDictionary<string, string> values)
            : base(values ?? new Dictionary<string, string>())
        {
        }

        public Imdb(KeyValuePair<string, string>[] values)
            : this(values.ToDictionary(v => v.Key, v => v.Value))
        {
        }

        /// <summary>
        /// A layer over parent, for edits that reach it only on SaveChanges. A clone holds a copy
        /// of parent's values as they are now; otherwise a key the layer has not set reads
        /// parent's current value.
        /// </summary>
        public Imdb(MessageProcessorViewModel messageProcessorViewModel, Imdb parent, bool isClone = false)
            : base(isClone ? parent : new Dictionary<string, string>())
        {
            _parent = parent;
        }

        /// <summary>
        /// Setting a different value tells the attached listeners.
        /// </summary>
        public new string this[string key]
        {
            get => key == null ? null : TryGetValue(key, out var value) ? value : _changes.Contains(key) ? null : _parent?[key];
            set
            {
                if (TryGetValue(key, out var old) && old == value)
                    return;
                base[key] = value;
                _changes.Add(key);
                Changed();
            }
        }

        public new bool Remove(string key)
        {
            _changes.Add(key);
            if (!base.Remove(key))
                return false;
            Changed();
            return true;
        }

        /// <summary>
        /// Tells the attached listeners.
        /// </summary>
        void Changed()
        {
            KeyValuePair<object, Action>[] listeners;
            lock (_listeners)
                listeners = _listeners.ToArray();
            foreach (var listener in listeners)
                listener.Value();
        }

        public string Get(string key) => this[key];

        /// <summary>
        /// The keys that start with prefix; all keys when it is null.
        /// </summary>
        public string[] GetKeys(string prefix = null) => Keys.Where(k => prefix == null || k.StartsWith(prefix, StringComparison.Ordinal)).ToArray();

        /// <summary>
        /// Sets each of the values.
        /// </summary>
        public Task SetMany(IEnumerable<KeyValuePair<string, string>> values)
        {
            foreach (var value in values.ToArray())
                this[value.Key] = value.Value;
            return Task.CompletedTask;
        }

        /// <summary>
        /// The number that expression gives once its {fields} are merged, or defaultValue when it
        /// gives none.
        /// </summary>
        public float TryParse(string prefix, string expression, float defaultValue)
        {
            return float.TryParse(Merge(prefix, expression), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;
        }

        /// <summary>
        /// Writes the values set and removed in this layer to its parent.
        /// </summary>
        public void SaveChanges()
        {
            foreach (var key in _changes.ToArray())
            {
                if (TryGetValue(key, out var value))
                    _parent[key] = value;
                else
                    _parent.Remove(key);
            }
            _changes.Clear();
        }

        /// <summary>
        /// Fills each {field} of template with that field's value under prefix, or empty when it
        /// has none: "Job {Number}" gives "Job 12". A null template gives defaultValue.
        /// </summary>
        public string Merge(string prefix, string template, string defaultValue = null)
        {
            return template == null ? defaultValue : Regex.Replace(template, @"\{(?<field>[^{}]+)\}", m => Get(BindableBase.PrefixDataSource(prefix, m.Groups["field"].Value)) ?? string.Empty);
        }

        /// <summary>
        /// Calls changed after each change of a value, until owner is detached.
        /// </summary>
        public void Attach(object owner, Action changed)
        {
            lock (_listeners)
                _listeners.Add(new KeyValuePair<object, Action>(owner, changed));
        }

        public void Detach(object owner)
        {
            lock (_listeners)
                _listeners.RemoveAll(l => l.Key == owner);
        }
    }
}
