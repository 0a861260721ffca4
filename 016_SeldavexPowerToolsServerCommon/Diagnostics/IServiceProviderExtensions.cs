using System;
using Microsoft.Extensions.DependencyInjection;
using OpenTelemetry.Metrics;

namespace Seldavex.PowerTools.Server.Common.Diagnostics
{
    public static class IServiceProviderExtensions
    {
        /// <summary>
        /// Gets the OpenTelemetry meter provider registered with the services, which starts its exporters; null when metrics were not added.
        /// Dispose it after the host has stopped so the last measurements are flushed.
        /// </summary>
        public static MeterProvider GetOtelMeterProvider(this IServiceProvider services) => services.GetService<MeterProvider>();
    }
}
