/*
 * Runs async delegates as ICommand objects, dropping a call while another is running or before a
 * quiet period after the last run has passed; the gate fields are static on the base class, so
 * every instance, including each DebounceRelayCommand<T>, shares them, and the generic subclass
 * repeats the same gating around a delegate given the parameter cast to T.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace FieldForce.Core
{
    public class DebounceRelayCommand : ICommand
    {
        readonly Func<Task> _command;

        /// <summary>
        /// Count of Execute calls in progress; only the call that raises it to 1 runs its delegate.
        /// </summary>
        protected static int IsExecuting;
        /// <summary>
        /// UTC ticks before which calls are dropped; set after each run that completes.
        /// </summary>
        protected static long NextExecuteTicks;
        protected int _debounceMillis;

        protected DebounceRelayCommand(int debounceMillis = 0)
        {
            _debounceMillis = debounceMillis;
        }

        public DebounceRelayCommand(Func<Task> command, int debounceMillis = 0) : this(debounceMillis)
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
            try
            {
                if (Interlocked.Increment(ref IsExecuting) == 1)
                {
                    var now = DateTime.UtcNow;
                    var ticks = now.Ticks;
                    if (ticks < NextExecuteTicks)
                    {
                        return;
                    }

                    // The counter stays at 1 or more during the await, so overlapping calls are
                    // ignored; a thrown exception skips renewing the window.
                    await _command();

                    // With 500 ms, a run ending at time T blocks calls until T plus 500 ms; 0
                    // leaves only the in-flight gate.
                    now = DateTime.UtcNow.AddMilliseconds(_debounceMillis);
                    NextExecuteTicks = now.Ticks;
                }
            }
            finally
            {
                Interlocked.Decrement(ref IsExecuting);
            }
        }
    }

    public class DebounceRelayCommand<T> : DebounceRelayCommand
    {
        readonly Func<T, Task> _command;

        public DebounceRelayCommand(Func<T, Task> command, int debounceMillis = 0) : base(debounceMillis)
        {
            _command = command;
        }

        public override async void Execute(object parameter)
        {
            try
            {
                if (Interlocked.Increment(ref IsExecuting) == 1)
                {
                    var now = DateTime.UtcNow;
                    var ticks = now.Ticks;
                    if (ticks < NextExecuteTicks)
                    {
                        return;
                    }

                    await _command((T)parameter);

                    now = DateTime.UtcNow.AddMilliseconds(_debounceMillis);
                    NextExecuteTicks = now.Ticks;
                }
            }
            finally
            {
                Interlocked.Decrement(ref IsExecuting);
            }
        }
    }        
}
