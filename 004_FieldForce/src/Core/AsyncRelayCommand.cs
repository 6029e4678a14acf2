/*
 * Wraps async delegates as always-executable ICommand objects that raise no change notifications;
 * the generic subclass casts the command parameter to T and passes it to its own delegate.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace FieldForce.Core
{
    public class AsyncRelayCommand : ICommand
    {
        readonly Func<Task> _command;

        /// <summary>
        /// Leaves _command null, so a subclass built through this constructor must override
        /// Execute.
        /// </summary>
        protected AsyncRelayCommand()
        {
        }

        public AsyncRelayCommand(Func<Task> command)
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

        public virtual async void Execute(object parameter)
        {
            await _command();
        }
    }

    public class AsyncRelayCommand<T> : AsyncRelayCommand
    {
        readonly Func<T, Task> _command;

        public AsyncRelayCommand(Func<T, Task> command)
        {
            _command = command;
        }

        public override async void Execute(object parameter)
        {
            // A parameter of another type throws InvalidCastException here.
            await _command((T)parameter);
        }
    }
}
