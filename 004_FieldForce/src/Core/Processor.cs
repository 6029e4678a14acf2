using System;
using System.Threading;
using System.Threading.Tasks;

namespace FieldForce.Core
{
    /// <summary>
    /// Runs an action in the background, one run at a time. A trigger while it runs queues one
    /// more run (up to maximumQueued), so a burst of triggers runs it once or twice, not each time.
    /// </summary>
    public class Processor
    {
        readonly Manager _manager;
        readonly Func<CancellationToken, Task> _action;
        readonly int _maximumQueued;
        readonly object _lock = new object();
        int _queued;
        bool _isRunning;

        public Processor(Manager manager, Func<CancellationToken, Task> action, int maximumQueued)
        {
            _manager = manager;
            _action = action;
            _maximumQueued = maximumQueued;
        }

        public void Trigger()
        {
            lock (_lock)
            {
                if (_isRunning)
                {
                    _queued = Math.Min(_queued + 1, _maximumQueued);
                    return;
                }
                _isRunning = true;
            }
            Task.Run(RunAsync);
        }

        async Task RunAsync()
        {
            while (true)
            {
                try
                {
                    await _action(CancellationToken.None);
                }
                catch (Exception ex)
                {
                    _manager.Log(ex);
                }
                lock (_lock)
                {
                    if (_queued == 0)
                    {
                        _isRunning = false;
                        return;
                    }
                    _queued--;
                }
            }
        }
    }
}
