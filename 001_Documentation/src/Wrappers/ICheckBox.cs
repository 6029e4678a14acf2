/*
 * Contract for a named check box whose checked state can be read and set.
 */
namespace Documentation.Wrappers
{
    public interface ICheckBox: IEntity
    {
        string Name { get; set; }
        bool Checked { get; set; }
    }
}
