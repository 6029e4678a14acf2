using System;
using System.Windows.Input;

namespace FieldForce.Core
{
    /// <summary>
    /// Always executable; runs its action with the command parameter ignored.
    /// </summary>
    public class RelayCommand : RelayCommand<object>
    {
        public RelayCommand(Action command) : base(parameter => command())
        {
        }
    }

    /// <summary>
    /// Always executable; runs its action with the command parameter.
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        readonly Action<T> _command;

        public RelayCommand(Action<T> command)
        {
            _command = command;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _command((T)parameter);
        }
    }
}
