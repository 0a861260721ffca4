/*
 * Lists the processes descended from the systemd instance owned by the configured unprivileged
 * user, using bash queries run through the Linux performance query helper. GetProcessesAsync finds
 * that systemd's PID, then walks its descendants one level at a time. It keeps only the ps rows
 * whose command line points into the services folder under the data directory. Each completed scan
 * replaces a cached PID list under a lock, and GetCachedProcessIds reads that list without running
 * any query.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Collections.Generic;
using Seldavex.PowerTools.Server.Agent.Background.Performance;
using Seldavex.PowerTools.Server.Agent.TableauServer;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Background.Logging.ServerMonitoring.Process
{
    public class LinuxTsmProcessCollector : ITsmProcessCollector
    {
        /// <summary>
        /// Allows only letters, digits, dot, underscore and hyphen; the star also lets the empty
        /// string match.
        /// </summary>
        private static readonly Regex SafeUsernameRegex = new Regex("^[A-Za-z0-9._-]*$", RegexOptions.Compiled);

        private readonly ILogger _logger;
        private readonly ILinuxPerformanceRetrieverFactory _performanceRetrieverFactory;
        private readonly ILinuxEnvironmentBashConfiguration _linuxEnvironmentBashConfiguration;
        private readonly ITableauAgentEnvironment _tableauAgentEnvironment;
        /// <summary>
        /// Stays false until a scan completes, which tells an unfilled cache apart from a scan that
        /// found nothing.
        /// </summary>
        private bool _cacheInitialized;
        private readonly object _syncLock = new object();
        private IImmutableList<uint> _cachedProcessIds = ImmutableArray<uint>.Empty;
        private readonly Regex _commandNameRegex;
        private readonly Regex _processIndexRegex;
        /// <summary>
        /// Format strings for bash -c arguments: {0} is the username for pgrep, or a
        /// comma-separated PID list for ps, whose columns are pid, ppid, elapsed seconds and
        /// command line.
        /// </summary>
        private readonly string SYSTEMD_ID_QUERY = "-c \"pgrep -U {0} systemd\"";
        private readonly string TSM_CHILD_PROCESS_QUERY = "-c \"ps -f --ppid {0} -o pid,ppid,etimes,cmd\"";

        public LinuxTsmProcessCollector(
            ILinuxPerformanceRetrieverFactory performanceRetrieverFactory,
            ILogger logger,
            ITableauAgentEnvironment tableauAgentEnvironment,
            ILinuxEnvironmentBashConfiguration linuxEnvironmentBashConfiguration
            )
        {
            _performanceRetrieverFactory = Guard.AgainstNull(performanceRetrieverFactory, nameof(performanceRetrieverFactory));
            _logger = Guard.AgainstNull(logger, nameof(logger));
            _tableauAgentEnvironment = Guard.AgainstNull(tableauAgentEnvironment, nameof(tableauAgentEnvironment));
            _linuxEnvironmentBashConfiguration = Guard.AgainstNull(linuxEnvironmentBashConfiguration, nameof(linuxEnvironmentBashConfiguration));
            // A data directory of /var/opt/data/ has its trailing slash trimmed, giving
            // /var/opt/data/services/ as the prefix both patterns start from.
            var servicesDataRoot = _tableauAgentEnvironment.TableauServer.DataDirectory.TrimEnd('/') + "/services/";
            // The command pattern takes the prefix plus everything up to whitespace, a pipe or a
            // quote, and must not follow a word character. The index pattern takes the digits
            // after the first folder name and its underscore, so services/backgrounder_0.1/bin/run
            // gives index 0.
            _commandNameRegex = new Regex("(?<!\\w)" + servicesDataRoot + "[^\\s|\"]+", RegexOptions.Compiled);
            _processIndexRegex = new Regex("(?<=" + servicesDataRoot + "\\w+_)\\d+", RegexOptions.Compiled);
        }

        /// <summary>
        /// The token only prevents the work if it is cancelled before Task.Run starts the delegate;
        /// the queries themselves never receive it.
        /// </summary>
        [NewRelic.Api.Agent.Trace]
        public Task<IImmutableList<TsmProcess>> GetProcessesAsync(CancellationToken cancel)
            => Task.Run<IImmutableList<TsmProcess>>(() =>
            {
                // The name is checked before it is formatted into the shell command; a null name
                // skips the check.
                var unprivilegedUsername = _linuxEnvironmentBashConfiguration.GetOrLoadUnprivilegedUsername();
                if (unprivilegedUsername != null && !SafeUsernameRegex.IsMatch(unprivilegedUsername))
                    throw new InvalidOperationException("The unprivileged username contains characters that are not allowed.");

                var systemdPerfQuery = new LinuxPerformanceQuery<uint>(string.Format(
                    this.SYSTEMD_ID_QUERY,
                    unprivilegedUsername),
                    obj => uint.Parse(obj), _performanceRetrieverFactory, _logger);
                var systemdResult = systemdPerfQuery.Execute();
                // More than one matching systemd throws, while none only logs a warning and leaves
                // the result empty.
                if(systemdResult.Count > 1)
                    throw new InvalidOperationException($"Unexpected number: {systemdResult.Count} of Tableau owned systemd found running.");

                var results = ImmutableArray.CreateBuilder<TsmProcess>();
                if(!systemdResult.Any())
                    _logger.LogWarning("Tableau owned systemd was not found running.");
                else
                {
                    // The single PID found becomes the root of the descendant search; systemd
                    // itself is not added to the results.
                    FindRecursiveChildProcesses(results, systemdResult.Single());
                }

                if (!results.Any())
                    _logger.LogWarning(PTEventId.NoTableauServiceFoundRunning, "No TSM processes were found running on this machine");

                // The list and the flag change together under the lock, so readers never see one
                // without the other; an exception earlier leaves the previous cache untouched.
                lock (_syncLock)
                {
                    _cachedProcessIds = results.Select(p => p.ProcessId).ToImmutableArray();
                    _cacheInitialized = true;
                }

                return results.ToImmutable();
            }, cancel);

        /// <summary>
        /// Issues one ps query for all PIDs of a level, adds the children found and recurses on
        /// their PIDs, so the tree is read breadth first and stops at the first level with no
        /// children.
        /// </summary>
        private void FindRecursiveChildProcesses(ImmutableArray<TsmProcess>.Builder results, params uint[] processIds)
        {
            if (processIds.IsNullOrEmpty()) return;

            var linuxPidList = string.Join<uint>(',', processIds);
            var childPerfQuery = new LinuxPerformanceQuery<TsmProcess>(
                string.Format(this.TSM_CHILD_PROCESS_QUERY, linuxPidList),
                obj => ParseLinuxResult(obj), _performanceRetrieverFactory, _logger, resultsExpected: false);
            // Rows that ParseLinuxResult rejects, such as the ps header line whose fourth field is
            // CMD, come back as null and are dropped here.
            var childProcesses = childPerfQuery.Execute().ExceptNulls();

            if (childProcesses.Any())
            {
                results.AddRange(childProcesses);
                var childProcessIds = childProcesses.Select(p => p.ProcessId).ToArray();
                FindRecursiveChildProcesses(results, childProcessIds);
            }
        }
        
        private TsmProcess? ParseLinuxResult(string result)
        {
            Guard.AgainstNull(result, nameof(result));
            // An empty separator array splits on whitespace, and the limit of four keeps the whole
            // command line, spaces included, in fields[3].
            var fields = result.Split(new char[] { }, 4, StringSplitOptions.RemoveEmptyEntries);
            if (fields == null || fields.Length < 4)
                throw new InvalidOperationException($"Unexpected format found in the PS output enumerating Tableau Processes: {result}");

            var matchedCmd = _commandNameRegex.Match(fields[3]);
            if (matchedCmd.Success)
            {
                var indexMatch = _processIndexRegex.Match(matchedCmd.Value);
                if (indexMatch.Success && uint.TryParse(indexMatch.Value, out var index)
                     && uint.TryParse(fields[0], out var pid) && uint.TryParse(fields[1], out var parentPid))
                {
                    // Keeps the last path segment, for example run from
                    // services/backgrounder_0.1/bin/run.
                    var cmdName = System.IO.Path.GetFileName(matchedCmd.Value);
                    // etimes counts elapsed seconds, so a value of 3600 gives a local creation
                    // time one hour before now.
                    var creationTime = DateTime.Now.AddSeconds(-1.0 * double.Parse(fields[2]));

                    IProcess actualProcess = new Process(pid, parentPid, cmdName, creationTime, null, fields[3]);

                    return new TsmProcess(actualProcess, index);
                }                
            }
            // Reached when the command lies outside the services folder or a number fails to
            // parse; returning null lets the caller skip the row.
            _logger.LogDebug($"Unexpected format found in the PS output enumerating Tableau Processes: {result}");
            return null;
        }

        /// <summary>
        /// Before the first completed scan, this returns false with an empty list.
        /// </summary>
        public (bool Initialized, IImmutableList<uint> ProcessIds) GetCachedProcessIds()
        {
            lock (_syncLock) return (_cacheInitialized, _cachedProcessIds);
        }
    }

    internal readonly struct Process : IProcess
    {
        public Process(uint processId, uint parentProcessId, string name, DateTime creationDate, DateTime? terminationDate, string commandLine)
        {
            ProcessId = processId;
            ParentProcessId = parentProcessId;
            Name = name;
            CreationDate = creationDate;
            TerminationDate = terminationDate;
            CommandLine = commandLine;
        }

        public uint ProcessId { get; }
        public uint ParentProcessId { get; }

        public string Name { get; }

        public DateTime CreationDate { get; }
        public DateTime? TerminationDate { get; }

        public string CommandLine {get;}
    }
}
