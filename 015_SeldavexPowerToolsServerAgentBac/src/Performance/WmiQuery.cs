using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Management;
using System.Runtime.Versioning;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
    /// <summary>
    /// Runs a WMI query in the default namespace and maps each result; a result that fails to map is logged and skipped.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public class WmiQuery<T> : IPerformanceQuery<T>
    {
        private readonly string _query;
        private readonly Func<ManagementBaseObject, T> _map;
        private readonly IWmiObjectSearcherFactory _searcherFactory;
        private readonly ILogger _logger;

        public WmiQuery(string query, Func<ManagementBaseObject, T> map, IWmiObjectSearcherFactory searcherFactory, ILogger logger)
        {
            _query = Guard.AgainstNull(query, nameof(query));
            _map = Guard.AgainstNull(map, nameof(map));
            _searcherFactory = Guard.AgainstNull(searcherFactory, nameof(searcherFactory));
            _logger = Guard.AgainstNull(logger, nameof(logger));
        }

        public IImmutableList<T> Execute()
        {
            var results = new List<T>();
            using var searcher = _searcherFactory.Create(new ManagementScope(), new ObjectQuery(_query));
            using var entries = searcher.Get();
            foreach (var entry in entries)
            {
                using (entry)
                {
                    try
                    {
                        var item = _map(entry);
                        if (item != null)
                        {
                            results.Add(item);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "Error reading a result of WMI query \"{query}\".", _query);
                    }
                }
            }

            return results.ToImmutableList();
        }
    }
}
