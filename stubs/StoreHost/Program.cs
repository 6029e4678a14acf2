// Stands in for a store build of the Android host: MainActivity's assembly carrying the store's
// client id, as a build sold through a store does. It hands its assembly to the app, then runs
// the console host (stubs/Host) with the same arguments.
using FieldForce.Core;
using FieldForce.Host;

[assembly: Store("demo-store", null)]

namespace FieldForce.StoreHost
{
	static class Program
	{
		static void Main(string[] args)
		{
			Container.LoadAssemblies(typeof(Program).Assembly);
			typeof(HostPlatform).Assembly.EntryPoint.Invoke(null, new object[] { args });
		}
	}
}
