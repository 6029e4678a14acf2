/*
 * Checkbox wrapper whose Name holds its settings text and Checked its state.
 */
namespace Documentation.Wrappers
{
    public interface ICheckBox : IEntity
    {
        string Name { get; set; }

        bool Checked { get; set; }
    }
}
