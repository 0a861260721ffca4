/*
 * Reads hardware and OS details on Linux by parsing the text output of system commands. For CPU
 * and memory, a query argument string and a parsing lambda are handed to LinuxPerformanceQuery,
 * and its Execute result is returned. The OS name comes from running lsb_release directly through
 * the external command runner. Parsing problems in the CPU and memory paths surface as exceptions
 * wrapped with a context message, while the OS name path logs the problem and returns "Unknown".
 */
using NewRelic.Api.Agent;
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Reactive.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Background.Performance;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Models;
using IEnumerableExtensions = Seldavex.PowerTools.IEnumerableExtensions;

namespace Seldavex.PowerTools.Server.Agent.Background.SystemTracking
{
    public class LinuxSystemReader: ISystemReader
    {
        private readonly ILinuxPerformanceRetrieverFactory _linuxSearcherFactory;
        private readonly ILogger _logger;
        private readonly IExternalCommandRunner _externalCommandRunner;
        /// <summary>
        /// Caps how long the lsb_release call in GetFriendlyName may run.
        /// </summary>
        private readonly TimeSpan _lsbReleaseTimeout = TimeSpan.FromSeconds(2);

        /// <summary>
        /// These argument strings go unchanged into LinuxPerformanceQuery; the second constructor
        /// replaces both.
        /// </summary>
        private readonly string _systemCpuInfoQuery = "-c \"lscpu\"";
        private readonly string _visibleMemoryQuery = "-c \"free --kilo\"";

        public LinuxSystemReader(ILogger logger, IExternalCommandRunner externalCommandRunner, ILinuxPerformanceRetrieverFactory linuxSearcherFactory)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _externalCommandRunner = Guard.AgainstNull(externalCommandRunner, nameof(externalCommandRunner));
            _linuxSearcherFactory = Guard.AgainstNull(linuxSearcherFactory, nameof(linuxSearcherFactory));
        }

        // exposed for testing
        public LinuxSystemReader(ILogger logger, IExternalCommandRunner externalCommandRunner, ILinuxPerformanceRetrieverFactory linuxSearcherFactory, string cpuQuery, string memoryQuery)
            : this(logger, externalCommandRunner, linuxSearcherFactory)
        {
            // Both queries are replaced after the main constructor has run its null checks, and
            // the replacements are not checked.
            _systemCpuInfoQuery = cpuQuery;
            _visibleMemoryQuery = memoryQuery;
        }

        [Trace]
        public IImmutableList<Cpu> GetCpus()
        {
            try
            {
                // Each pattern matches one "Label: value" line of lscpu output; MatchAndSplit
                // keeps the last whitespace-separated token, so the model name is instead taken
                // whole from the text after its label.
                const string cpuModelQuery = "Model name:.*";
                const string cpuNumQuery = "CPU\\(s\\):.*";
                const string coresPerSocketQuery = "Core\\(s\\) per socket:.*";
                const string cpuSocketQuery = "Socket\\(s\\):.*";
                const string cpuClockQuery = "CPU MHz:.*";


                // Regex.Match without options stops ".*" at the end of a line, so each pattern
                // captures only the first line that matches it.
                var searcher = new LinuxPerformanceQuery<Cpu>(_systemCpuInfoQuery, value =>
                {
                    var modelMatch = Regex.Match(value, cpuModelQuery);
                    // For a line "Model name:   Example CPU @ 2.40GHz" this yields "Example CPU @
                    // 2.40GHz"; if the label is missing, MatchAndSplit runs the same failed
                    // pattern and throws ArgumentException.
                    var modelName = modelMatch.Success ? modelMatch.Value.Substring("Model name:".Length).Trim() : MatchAndSplit(value, cpuModelQuery);
                    var cpus = uint.Parse(MatchAndSplit(value, cpuNumQuery));
                    // Physical cores are cores per socket times sockets, so "Core(s) per socket:
                    // 4" and "Socket(s): 2" give 8; a missing or non-numeric field makes
                    // uint.Parse or MatchAndSplit throw.
                    var cores = uint.Parse(MatchAndSplit(value, coresPerSocketQuery)) * uint.Parse(MatchAndSplit(value, cpuSocketQuery));
                    // A "CPU MHz: 2400.000" line gives 2400.0, and the cast below truncates it to
                    // 2400.
                    var clock = Convert.ToDouble(MatchAndSplit(value, cpuClockQuery));

                    return new Cpu
                    {
                        Name = modelName,
                        Cores = (int)cores,
                        LogicalCores = (int)cpus,
                        Clock = (int)clock
                    };
                }, _linuxSearcherFactory, _logger);

                // Any exception thrown while the query is built or executed is caught below and
                // rethrown with a CPU-specific message.
                return searcher.Execute();
            }
            catch (Exception ex)
            {
                throw new Exception("Error getting CPU specs.", ex);
            }
        }

        [Trace]
        public Int64 GetMemoryKB()
        {
            try
            {
                var searcher = new LinuxPerformanceQuery<Int64>(_visibleMemoryQuery, value =>
                {
                    const string visibleMemoryQuery = "Mem:.*";

                    var match = Regex.Match(value, visibleMemoryQuery);

                    if (match.Success)
                    {
                        // For "Mem:  16318464  ..." the tokens are ["Mem:", "16318464", ...], and
                        // index 1 is the total column.
                        var result = match.Value.Split(" ", StringSplitOptions.RemoveEmptyEntries);
                        if (result.Length > 1)
                        {
                            return Int64.Parse(result[1]);
                        }
                    }

                    throw new ArgumentException("Invalid result");
                }, _linuxSearcherFactory, _logger);
                
                // The totals parsed from each result are added together into one value.
                return searcher.Execute().Sum();
            }
            catch (Exception ex)
            {
                throw new Exception("Error getting memory specs.", ex);
            }
        }

        public string GetFriendlyName(CancellationToken cancel)
        {
            // A failed run is logged and mapped to "Unknown", so callers never get an exception
            // from the command itself.
            var result = _externalCommandRunner.RunCommand("lsb_release", "-d", _lsbReleaseTimeout, 0, null, null, cancel);
            if (!result.Successful)
            {
                _logger.LogError(PTEventId.SystemReaderGetFriendlyNameError, "Unable to get OS friendly name. Result {result}", result);
                return "Unknown";
            }

            try
            {
                // For "Description:\tSome OS 1.0" this keeps "Some OS 1.0"; only the text between
                // the first and second colon is kept, and output with no colon throws at [1],
                // which the catch below turns into "Unknown".
                var friendlyName = result.Output?.Split(":")?[1]?.Trim();
                if (IEnumerableExtensions.IsNullOrEmpty(friendlyName))
                {
                    _logger.LogError(PTEventId.SystemReaderGetFriendlyNameError, "Unable to parse OS friendly name {OperatingSystemFriendlyName}.", result.Output);
                    return "Unknown";
                }

                return friendlyName;
            }
            catch (Exception ex)
            {
                _logger.LogError(PTEventId.SystemReaderGetFriendlyNameError, ex, "Unable to parse OS friendly name {OperatingSystemFriendlyName}.", result.Output);
                return "Unknown";
            }
        }

        public IImmutableList<INetworkAdapterInfo> GetNetworkAdapters()
        {
            throw new NotImplementedException();
        }

#region private helpers

        /// <summary>
        /// Returns the last space-separated token of the first line that matches, so "CPU(s):   8"
        /// gives "8"; if nothing matches, it throws with the pattern and the full content in the
        /// message.
        /// </summary>
        private string MatchAndSplit(string content, string pattern)
        {
            var cpuModel = Regex.Match(content, pattern);
            if (cpuModel.Success)
            {
                var modelName = cpuModel.Value.Split(" ", StringSplitOptions.RemoveEmptyEntries);
                if (modelName.Length > 0)
                {
                    return modelName.Last();
                }
            }

            throw new ArgumentException($"Incorrect content, match was unsuccessful pattern {pattern} content {content}");
        }
#endregion

    }
}
