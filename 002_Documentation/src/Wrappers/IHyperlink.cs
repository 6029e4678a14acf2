/*
 * Hyperlink wrapper whose LinkUri holds its merge settings text.
 */
namespace Documentation.Wrappers
{
    public interface IHyperlink : IEntity
    {
        string LinkUri { get; set; }
    }
}
