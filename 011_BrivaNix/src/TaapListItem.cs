namespace BrivaNix
{
    public class TaapListItem
    {
        public TaapListItem(string index)
        {
            Index = index;
        }

        public string Index { get; }
        public ValidatedList<TaapObject> Children { get; set; } = new ValidatedList<TaapObject>();
    }
}
