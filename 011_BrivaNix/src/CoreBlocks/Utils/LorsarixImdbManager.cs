using System.Collections.Generic;

namespace BrivaNix.CoreBlocks.Utils
{
    /// <summary>
    /// A flat key/value store; a list "X" is kept as "X.ListItems" (its item indexes) and
    /// "X.&lt;index&gt;.&lt;name&gt;" keys.
    /// </summary>
    public class LorsarixImdbManager
    {
        private Dictionary<string, string> imdb = new Dictionary<string, string>();

        public void SetRawIMDB(Dictionary<string, string> rawImdb)
        {
            imdb = new Dictionary<string, string>(rawImdb ?? new Dictionary<string, string>());
        }

        public Dictionary<string, string> GetRawIMDB()
        {
            return new Dictionary<string, string>(imdb);
        }

        public LorsarixList GetList(string dataSource)
        {
            return new LorsarixList(TaapImdbHelpers.GetList(dataSource, imdb));
        }

        /// <summary>
        /// Replaces the list of the same context, nested lists included.
        /// </summary>
        public void SetList(LorsarixList list)
        {
            TaapImdbHelpers.RemoveListKeys(list.Context, imdb);

            foreach (var pair in list.GetRaw(""))
            {
                imdb[pair.Key] = pair.Value;
            }
        }

        /// <summary>
        /// A missing key gives a value of null.
        /// </summary>
        public LorsarixValue GetValue(string dataSource)
        {
            imdb.TryGetValue(dataSource, out var value);
            return new LorsarixValue(dataSource, value);
        }

        public void SetValue(LorsarixValue value)
        {
            imdb[value.Key] = value.Value;
        }
    }
}
