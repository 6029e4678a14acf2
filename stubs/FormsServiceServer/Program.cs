// Stands in for the FormsService server: run as `FormsServiceServer <port> [dataFolder]`; listens on 127.0.0.1 until the process is stopped.
using System;
using System.IO;
using System.Threading;

namespace FormsService.Rest.Server
{
    static class Program
    {
        static void Main(string[] args)
        {
            new FormsServiceServer(args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "Data")).Start(int.Parse(args[0]));
            Console.WriteLine($"FormsService stand-in on http://127.0.0.1:{args[0]}/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
