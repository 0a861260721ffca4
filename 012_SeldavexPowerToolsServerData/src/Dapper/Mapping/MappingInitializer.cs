/*
 * Registers the GatewayRequest map with Dapper's FluentMapper at most once, using a lock and a
 * flag. The flag is set only after registration returns, so if registration throws, the next call
 * retries it.
 */
using Dapper.FluentMap;
using Dapper.FluentMap.Configuration;

using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Dapper.Mapping;

public static class MappingInitializer
{
    private static readonly object _sync = new();

    private static bool _initialized;

    public static void Initialize()
    {
        lock (_sync)
        {
            if (_initialized)
            {
                return;
            }

            FluentMapper.Initialize(config =>
            {
                config.AddMap(new GatewayRequestMap());
            });

            _initialized = true;
        }
    }
}
