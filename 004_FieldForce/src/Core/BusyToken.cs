using System;
using System.Threading;

namespace FieldForce.Core
{
    /// <summary>
    /// One holder of the busy indicator; cancelled when the user cancels a cancellable wait.
    /// </summary>
    public class BusyToken : IDisposable
    {
        readonly BusyIndicator _indicator;
        int _total;
        int _done;
        bool _disposed;

        internal BusyToken(BusyIndicator indicator, CancellationToken cancellationToken)
        {
            _indicator = indicator;
            CancellationToken = cancellationToken;
        }

        public CancellationToken CancellationToken { get; }

        public void BeginProgress(int total)
        {
            _total = total;
            _done = 0;
            _indicator.SetProgress(_done, _total);
        }

        public void IncrementProgress()
        {
            _indicator.SetProgress(++_done, _total);
        }

        public void Dispose()
        {
            if (!_disposed)
            {
                _disposed = true;
                _indicator.End();
            }
        }
    }
}
