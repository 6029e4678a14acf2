namespace BrivaNix.CoreBlocks.Utils
{
    public class LorsarixValue : TaapValue
    {
        public LorsarixValue(string key, string value)
            : base(key, value)
        {
        }
    }
}
