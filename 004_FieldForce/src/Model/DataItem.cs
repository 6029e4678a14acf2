using System.Xml.Linq;
using FieldForce.Binding;
using FieldForce.Core;

namespace FieldForce.Model
{
    /// <summary>
    /// Reads one DataItem element. When attributes are missing, Merge falls back to true and
    /// OnlyIfEmpty to false.
    /// </summary>
    public class DataItem
    {
        public DataItem(XElement configuration)
        {
            DataSource = configuration.AttributeValue("DataSource");
            Value = configuration.AttributeValue("Value");
            Merge = configuration.AttributeValue("Merge", true);
            OnlyIfEmpty = configuration.AttributeValue("OnlyIfEmpty", false);
        }

        public string DataSource { get; set; }

        public string Value { get; set; }

        public bool Merge { get; set; }

        public bool OnlyIfEmpty { get; set; }

        /// <summary>
        /// Puts Value, its {fields} merged from imdb unless Merge is false, into DataSource under
        /// prefix; with OnlyIfEmpty only when DataSource has no value yet.
        /// </summary>
        public void SetIn(Imdb imdb, string prefix)
        {
            var dataSource = BindableBase.PrefixDataSource(prefix, DataSource);
            if (!OnlyIfEmpty || string.IsNullOrEmpty(imdb[dataSource]))
                imdb[dataSource] = Merge ? imdb.Merge(prefix, Value) : Value;
        }
    }
}
