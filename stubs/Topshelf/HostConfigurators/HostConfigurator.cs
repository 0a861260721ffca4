// Stand-in for the Topshelf package (not served by the registry): collects the host configuration that HostFactory.Run applies.
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;

namespace Topshelf.HostConfigurators
{
    public sealed class HostConfigurator
    {
        internal string ServiceName { get; private set; }
        internal string DisplayName { get; private set; }
        internal string Description { get; private set; }
        internal TimeSpan StartTimeout { get; private set; } = TimeSpan.FromSeconds(10);
        internal TimeSpan StopTimeout { get; private set; } = TimeSpan.FromSeconds(10);
        internal bool VirtualServiceAccount { get; private set; }
        internal Action<Exception> ExceptionCallback { get; private set; } = _ => { };
        internal ILogger Logger { get; private set; }
        internal Dictionary<string, Action<bool>> Switches { get; } = new Dictionary<string, Action<bool>>(StringComparer.OrdinalIgnoreCase);
        internal Func<HostSettings, object> Factory { get; private set; }
        internal Action<object> Started { get; private set; }
        internal Action<object> Stopped { get; private set; }
        internal Action<object> Shutdown { get; private set; }

        public void SetServiceName(string name) => ServiceName = name;

        public void SetDisplayName(string name) => DisplayName = name;

        public void SetDescription(string description) => Description = description;

        public void SetStartTimeout(TimeSpan timeout) => StartTimeout = timeout;

        public void SetStopTimeout(TimeSpan timeout) => StopTimeout = timeout;

        /// <summary>
        /// Registers a switch given on the command line as <c>--name</c>; the action gets true when it is present.
        /// </summary>
        public void AddCommandLineSwitch(string name, Action<bool> callback) => Switches[name] = callback;

        /// <summary>
        /// Installs the service to run as the virtual account <c>NT SERVICE\&lt;name&gt;</c>.
        /// </summary>
        public void RunAsVirtualServiceAccount() => VirtualServiceAccount = true;

        public void OnException(Action<Exception> callback) => ExceptionCallback = callback;

        internal void SetLogger(ILogger logger) => Logger = logger;

        public void Service<T>(Action<ServiceConfigurators.ServiceConfigurator<T>> configure) where T : class
        {
            var service = new ServiceConfigurators.ServiceConfigurator<T>();
            configure(service);
            Factory = settings => service.Factory(settings);
            Started = s => service.Started?.Invoke((T)s);
            Stopped = s => service.Stopped?.Invoke((T)s);
            Shutdown = s => service.Shutdown?.Invoke((T)s);
        }
    }
}
