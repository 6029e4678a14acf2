/*
 * Contract for a hyperlink whose target URI can be read and set.
 */
namespace Documentation.Wrappers
{
    public interface IHyperlink : IEntity
    {
        string LinkUri { get; set; }
    }
}
