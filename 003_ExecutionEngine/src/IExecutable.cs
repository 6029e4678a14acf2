/*
 * Asynchronously turns a typed parameter into a result, receiving an object-to-task bridge
 * delegate.
 */
using System;
using System.Threading.Tasks;

namespace ExecutionEngine
{
    public interface IExecutable<TParameter, TResult>
    {
        Task<TResult> InvokeAsync(Func<object, Task<object>> bridge, TParameter parameter);
    }
}
