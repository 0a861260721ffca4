/*
 * Runs one Linux shell query and turns each line of its output into a typed item. Execute builds a
 * fresh retriever through the factory on every call, collects the raw entries, passes each one
 * through the supplied converter and returns the non-null results. Failures never escape Execute:
 * conversion errors are gathered and logged once after the loop, and any other error is logged
 * with the query text, leaving whatever items were collected before it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.Extensions.Logging;
using NewRelic.Api.Agent;
using Seldavex.PowerTools.Server.Common.CommandLine;

using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
    public class LinuxPerformanceQuery<T> : IPerformanceQuery<T>
    {
        private readonly Func<string, T> _onObjectReady;
        private readonly string _query;
        /// <summary>
        /// Only picks the log level for an empty result: a warning when true, a debug message when
        /// false.
        /// </summary>
        private readonly bool _resultsExpected;
        private readonly ILinuxPerformanceRetrieverFactory _linuxPerformanceRetrieverFactory;
        private readonly ILogger _logger;

        public LinuxPerformanceQuery(string query,
                                     Func<string, T> onObjectReady,
                                     ILinuxPerformanceRetrieverFactory linuxPerformanceRetrieverFactory,
                                     ILogger logger,
                                     bool resultsExpected =true)
        {
            _query = Guard.AgainstNull(query, nameof(query));
            _resultsExpected = resultsExpected;
            _onObjectReady = Guard.AgainstNull(onObjectReady, nameof(onObjectReady));
            _linuxPerformanceRetrieverFactory =
                Guard.AgainstNull(linuxPerformanceRetrieverFactory, nameof(linuxPerformanceRetrieverFactory));
            _logger = Guard.AgainstNull(logger, nameof(logger));
        }

        /// <summary>
        /// Execute and process the results of the linux query.
        /// </summary>
        /// <returns>The query results as an immutable collection.</returns>
        [Trace]
        public IImmutableList<T> Execute()
        {
            // Declared outside the try so the outer catch still returns the items converted before
            // the failure.
            var collector = new List<T>();

            try
            {
                // Each execution gets a new ExternalCommandRunner and a new retriever.
                var performanceRetriever = _linuxPerformanceRetrieverFactory.Create(_query, new ExternalCommandRunner(_logger) , _logger);
                var exceptions = new List<Exception>();
                var linuxResult = performanceRetriever.Get();

                var count = linuxResult?.Count ?? 0;
                if (linuxResult == null || count == 0)
                {
                    if (_resultsExpected)
                       _logger.LogWarning($"Linux query returned no results. Query: \"{_query}\", Result Type: {typeof(T).Name}");
                    else
                        _logger.LogDebug($"Linux query returned no results. Query: \"{_query}\", Result Type: {typeof(T).Name}");

                    // The empty path returns an ImmutableArray while the normal path returns an
                    // ImmutableList; both satisfy IImmutableList<T>.
                    return ImmutableArray<T>.Empty;
                }

                var itemIdx = 0;
                foreach (var newEntry in linuxResult)
                {
                    try
                    {
                        // itemIdx counts entries whose conversion did not throw, including those
                        // that returned null and were dropped, so the error log below reads e.g.
                        // "8 of 10" when two entries threw.
                        var collectionItem = _onObjectReady(newEntry);
                        if (collectionItem != null)
                        {
                            collector.Add(collectionItem);
                        }
                        itemIdx++;
                    }
                    catch (Exception ex)
                    {
                        // Catching per entry lets the remaining entries still convert.
                        exceptions.Add(ex);
                    }
                }

                if (exceptions.Count > 0)
                {
                    // A single error is logged as itself; two or more are wrapped in an
                    // AggregateException so one log call carries them all.
                    var exception = exceptions.Count > 1 ? new AggregateException(exceptions) : exceptions[0];
                    _logger.LogError(exception, $"Error running Linux query \"{_query}\", {itemIdx} of {count} items queried successfully");
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error running Linux query \"" + _query + "\"");
            }

            return collector.ToImmutableList();
        }
    }
}
