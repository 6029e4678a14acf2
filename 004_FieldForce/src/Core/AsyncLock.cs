using System;
using System.Threading;
using System.Threading.Tasks;

namespace FieldForce.Core
{
    /// <summary>
    /// A lock that can be awaited; disposing the returned object releases it.
    /// </summary>
    public class AsyncLock
    {
        readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        public async Task<IDisposable> LockAsync()
        {
            await _semaphore.WaitAsync();
            return new Releaser(_semaphore);
        }

        class Releaser : IDisposable
        {
            SemaphoreSlim _semaphore;

            public Releaser(SemaphoreSlim semaphore)
            {
                _semaphore = semaphore;
            }

            public void Dispose()
            {
                Interlocked.Exchange(ref _semaphore, null)?.Release();
            }
        }
    }
}
