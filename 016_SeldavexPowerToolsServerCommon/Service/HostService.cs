using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Common.Service
{
    /// <summary>
    /// Base of the service an application's host runs, with the application's settings.
    /// </summary>
    public abstract class HostService<TSetupSettings> : IHostService
        where TSetupSettings : class, IRmtApplicationSettings
    {
        protected HostService(TSetupSettings settings, ILogger logger)
        {
            Settings = settings;
            Logger = logger;
        }

        protected TSetupSettings Settings { get; }

        protected ILogger Logger { get; }

        public abstract Task StartAsync(CancellationToken cancel);

        public abstract Task StopAsync(CancellationToken cancel);
    }
}
