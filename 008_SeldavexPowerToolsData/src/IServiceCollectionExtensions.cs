/*
 * Registers the data services with dependency injection. A fresh PowerToolsDataOptions is built,
 * the optional callback may change it, and its SupportedDatabaseTypes instance is added as a
 * singleton.
 */
using System;
using Microsoft.Extensions.DependencyInjection;

namespace Seldavex.PowerTools.Data
{
    /// <summary>
    /// Adds classes necessary for most data access.
    /// </summary>
    public static class IServiceCollectionExtensions
    {
        public static IServiceCollection AddPowerToolsDataServices(this IServiceCollection services, Action<PowerToolsDataOptions>? options = null)
        {
            if (services == null) throw new ArgumentNullException(nameof(services));

            var opts = new PowerToolsDataOptions();
            if (options != null)
            {
                options(opts);
            }

            // The service type is inferred from the property as ISupportedDatabaseTypes, and the
            // instance is the same one the callback saw, so types registered there stay available.
            services.AddSingleton(opts.SupportedDatabaseTypes);

            return services;
        }
    }
}
