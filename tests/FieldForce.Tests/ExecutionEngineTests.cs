using System;
using System.Threading.Tasks;
using ExecutionEngine;
using Xunit;

namespace FieldForce.Tests
{
    [Executable("Add")]
    [Executable("Sum")]
    public class Adder : IExecutable<int[], int>
    {
        public async Task<int> InvokeAsync(Func<object, Task<object>> bridge, int[] parameter)
        {
            await bridge("adding");
            return parameter[0] + parameter[1];
        }
    }

    public class ExecutionEngineTests
    {
        [Fact]
        public async Task RegisteredExecutableIsFoundUnderEachNameAndRuns()
        {
            ExecutableContainer.RegisterAssembly(typeof(Adder).Assembly);
            Assert.Equal(typeof(Adder), ExecutableContainer.TryGetValue("Sum"));
            Assert.Null(ExecutableContainer.TryGetValue("add"));

            var adder = (IExecutable<int[], int>)Activator.CreateInstance(ExecutableContainer.TryGetValue("Add"));
            object called = null;
            Assert.Equal(5, await adder.InvokeAsync(o => { called = o; return Task.FromResult<object>(null); }, new[] { 2, 3 }));
            Assert.Equal("adding", called);
        }
    }
}
