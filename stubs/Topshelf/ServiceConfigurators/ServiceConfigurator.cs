// Stand-in for the Topshelf package (not served by the registry): configures how the hosted service is built, started and stopped.
using System;

namespace Topshelf.ServiceConfigurators
{
    public sealed class ServiceConfigurator<T> where T : class
    {
        internal Func<HostSettings, T> Factory { get; private set; }
        internal Action<T> Started { get; private set; }
        internal Action<T> Stopped { get; private set; }
        internal Action<T> Shutdown { get; private set; }

        public void ConstructUsing(Func<HostSettings, T> factory) => Factory = factory;

        public void WhenStarted(Action<T> start) => Started = start;

        public void WhenStopped(Action<T> stop) => Stopped = stop;

        public void WhenShutdown(Action<T> shutdown) => Shutdown = shutdown;
    }
}
