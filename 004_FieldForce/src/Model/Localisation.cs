using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace FieldForce.Model
{
    /// <summary>
    /// The texts of one language by id, read from &lt;Localisation Culture Name&gt;&lt;Value Id&gt;text&lt;/Value&gt;...
    /// </summary>
    public class Localisation
    {
        readonly Dictionary<string, string> _values;

        public Localisation(XElement definition)
        {
            Culture = (string)definition.Attribute("Culture");
            Name = (string)definition.Attribute("Name");
            _values = definition.Elements("Value").ToDictionary(e => (string)e.Attribute("Id"), e => e.Value);
        }

        public string Culture { get; }

        public string Name { get; }

        /// <summary>
        /// The text for id, or defaultValue when this language has none.
        /// </summary>
        public string FetchValue(string id, string defaultValue = null)
        {
            return id != null && _values.TryGetValue(id, out var value) ? value : defaultValue;
        }
    }
}
