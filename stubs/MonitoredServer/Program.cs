// Stand-in for the monitored server (REST API and the older WgServer API): entry point.
// Usage: dotnet run --project stubs/MonitoredServer -- --port 8085   (or env MONITORED_SERVER_PORT)
using System;

namespace MonitoredServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var port = 8085;
            var index = Array.IndexOf(args, "--port");
            if (index >= 0 && index + 1 < args.Length)
            {
                port = int.Parse(args[index + 1]);
            }
            else if (int.TryParse(Environment.GetEnvironmentVariable("MONITORED_SERVER_PORT"), out var envPort))
            {
                port = envPort;
            }

            using var host = MonitoredServerHost.Start(port);
            Console.WriteLine($"Monitored server stand-in listening on {host.BaseUrl}");

            // The web host takes Ctrl+C and SIGTERM itself and then stops.
            host.Stopping.WaitHandle.WaitOne();
        }
    }
}
