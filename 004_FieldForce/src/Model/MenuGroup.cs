using System.Collections.Generic;
using System.Windows.Input;

namespace FieldForce.Model
{
    /// <summary>
    /// A group of a popup menu: its options (the text shown to the value), the command run with the
    /// value picked, and the index of the option marked as chosen (-1 for none).
    /// </summary>
    public class MenuGroup<T>
    {
        public MenuGroup(Dictionary<string, T> options, ICommand command, int selectedIndex)
        {
            Options = options;
            Command = command;
            SelectedIndex = selectedIndex;
        }

        public Dictionary<string, T> Options { get; }

        public ICommand Command { get; }

        public int SelectedIndex { get; }
    }
}
