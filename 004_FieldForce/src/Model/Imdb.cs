using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using FieldForce.Binding;

namespace FieldForce.Model
{
    /// <summary>
    /// The in-memory data base of a message: its values by key. Reading a missing key gives null.
    /// </summary>
    public class Imdb : Dictionary<string, string>
    {
        readonly List<KeyValuePair<object, Action>> _listeners = new List<KeyValuePair<object, Action>>();

        public Imdb()
        {
        }

        public Imdb(IDictionary<string, string> values)
            : base(values ?? new Dictionary<string, string>())
        {
        }

        /// <summary>
        /// Setting a different value tells the attached listeners.
        /// </summary>
        public new string this[string key]
        {
            get => TryGetValue(key, out var value) ? value : null;
            set
            {
                if (TryGetValue(key, out var old) && old == value)
                    return;
                base[key] = value;
                KeyValuePair<object, Action>[] listeners;
                lock (_listeners)
                    listeners = _listeners.ToArray();
                foreach (var listener in listeners)
                    listener.Value();
            }
        }

        public string Get(string key) => this[key];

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
