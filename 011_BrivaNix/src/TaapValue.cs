namespace BrivaNix
{
    public class TaapValue : TaapObject
    {
        public TaapValue(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }
        public string Value { get; set; }
    }
}
