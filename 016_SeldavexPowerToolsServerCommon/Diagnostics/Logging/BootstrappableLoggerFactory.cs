using System;

namespace Seldavex.PowerTools.Server.Common.Diagnostics.Logging
{
    /// <summary>
    /// Creates loggers that write to the bootstrap log until the services' logging is available.
    /// </summary>
    public sealed class BootstrappableLoggerFactory : IBootstrappableLoggerFactory
    {
        private readonly IBootstrapLog _bootstrapLog;
        private readonly IServiceProvider _services;

        public BootstrappableLoggerFactory(IBootstrapLog bootstrapLog, IServiceProvider services)
        {
            _bootstrapLog = bootstrapLog;
            _services = services;
        }

        public IBootstrappableLogger<T> CreateBootstrappableLogger<T>() => new BootstrappableLogger<T>(_bootstrapLog, _services);
    }
}
