/*
 * Finds the server's processes on Windows through WMI. It locates the single tabsvc.exe and
 * services.exe processes. It then walks every descendant of tabsvc.exe, and walks four named
 * children of services.exe together with their descendants. Each process found becomes a
 * TsmProcess whose index is read from its command line by regexes that the constructor builds from
 * the data directory. After a scan, the process ids are stored under a lock, so
 * GetCachedProcessIds returns the last snapshot. Until the first scan completes it reports
 * Initialized false with an empty list.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using NewRelic.Api.Agent;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Server.Agent.Background.Performance;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Background.Logging.ServerMonitoring.Process
{
    [SupportedOSPlatform("windows")]
    public class WindowsTsmProcessCollector : ITsmProcessCollector
    {
        /// <summary>
        /// Guards _cachedProcessIds and _cacheInitialized together so readers never see one updated
        /// without the other.
        /// </summary>
        private readonly object _syncLock = new object();
        /// <summary>
        /// Replaced as a whole after each completed scan, never modified in place.
        /// </summary>
        private IImmutableList<uint> _cachedProcessIds = ImmutableArray<uint>.Empty;
        private readonly ILogger _logger;
        private readonly ITableauAgentEnvironment _seldavexAgentEnvironment;
        /// <summary>
        /// Separates "no scan has finished yet" from "a scan finished and found nothing".
        /// </summary>
        private bool _cacheInitialized;

        /// <summary>
        /// Query to find all running processes
        /// </summary>
        private const string PROCESS_ID_QUERY_ROOT = "SELECT ProcessId FROM Win32_Process";
        /// <summary>
        /// Process name of tabsvc, responsible for starting all services under it.
        /// </summary>
        private const string TABSVC_PROC_NAME = "tabsvc.exe";
        /// <summary>
        /// Process name of services, denoting Windows 'Service Controller' process.
        /// This is responsible for starting extra services that are under it.
        /// </summary>
        private const string SYSTEM_SERVICES_NAME = "services.exe";

        /// <summary>
        /// Query to find child processes from some parent process id.
        /// </summary>
        private const string TSM_PROCESS_QUERY_ROOT = "SELECT ParentProcessId, ProcessId, Name, CreationDate, CommandLine, TerminationDate FROM Win32_Process";
        /// <summary>
        /// Expected props from PROCESS_ID_QUERY_ROOT and TSM_PROCESS_QUERY_ROOT
        /// </summary>
        private const string PID_PROPERTY = "ProcessId";
        /// <summary>
        /// Expected props from TSM_PROCESS_QUERY_ROOT
        /// </summary>
        private const string PARENT_PID_PROPERTY = "ParentProcessId";

        /// <summary>
        /// Every WMI query goes through this factory, so tests can substitute searchers.
        /// </summary>
        private readonly IWmiObjectSearcherFactory _wmiSearcherFactory;

        /// <summary>Regex to match command line for packaged processes</summary>
        private readonly Regex _packageCommandNameRegex;
        /// <summary>Regex to match command line for top level cmd processes</summary>
        private readonly Regex _cmdCommandNameRegex;
        /// <summary>Regex to extract process 'index' from packaged processes</summary>
        private readonly Regex _packageProcessIndexRegex;
        /// <summary>Regex to extract process 'index' from top level cmd processes</summary>
        private readonly Regex _cmdProcessIndexRegex;
        /// <summary>Regex to extract process 'index' from cacheserver processes</summary>
        private readonly Regex _cacheServerProcessIndexRegex;

        /// <summary>
        /// These are current children of 'tabsvc.exe' but do not represent services nor are they single instances
        /// </summary>
        private readonly ImmutableHashSet<string> _ignoredTsmChildProcessNames = new HashSet<string>(new[] { "tasklist.exe", "conhost.exe" }, StringComparer.OrdinalIgnoreCase).ToImmutableHashSet();

        public WindowsTsmProcessCollector(IWmiObjectSearcherFactory wmiSearcherFactory, ITableauAgentEnvironment seldavexAgentEnvironment, ILogger logger)
        {
            _wmiSearcherFactory = wmiSearcherFactory.AgainstNull(nameof(wmiSearcherFactory));
            _logger = logger.AgainstNull(nameof(logger));
            _seldavexAgentEnvironment = seldavexAgentEnvironment.AgainstNull(nameof(seldavexAgentEnvironment));

            // Runs on already escaped text, where each backslash has become a doubled backslash.
            // It turns each of those into a character class, so either slash matches. Escaping
            // must happen first, or this replacement finds nothing to replace.
            string ToSeparatorAgnostic(string pattern) => pattern.Replace(@"\\", @"[/|\\]", StringComparison.Ordinal); // technically forward-slashes are never output though they are allowed on command line

            // Strips trailing '/' and then trailing '\' characters before appending exactly one
            // '\'. For example, "D:\Data\/" becomes "D:\Data\" and then "D:\Data", and ends as
            // "D:\Data\".
            var dataDirectory = _seldavexAgentEnvironment.TableauServer.DataDirectory.TrimEnd('/').TrimEnd('\\') + @"\";
            var escapedDataDirectory = ToSeparatorAgnostic(Regex.Escape(dataDirectory));
            // Built on the trimmed path above, so a data directory ending in a separator does not
            // yield a doubled separator here.
            var servicesDirectory = dataDirectory + @"services\";
            var escapedServicesDirectory = ToSeparatorAgnostic(Regex.Escape(servicesDirectory));

            // Matches the whole path token under the services directory, up to whitespace, '|' or
            // a quote. The (?<!\w) lookbehind rejects a match that starts in the middle of a
            // longer word. With data directory D:\Data, the command line
            // "D:\Data\services\svc_3.20\bin\svc.exe" -x yields the token
            // D:\Data\services\svc_3.20\bin\svc.exe.
            _packageCommandNameRegex = new Regex(@"(?<!\w)" + escapedServicesDirectory + @"[^\s|""]+", RegexOptions.Compiled);
            // Captures the digits that directly follow services\, a word and an underscore; in the
            // token above, "svc_3.20" gives 3.
            _packageProcessIndexRegex = new Regex(@"(?<=" + escapedServicesDirectory + @"\w+_)\d+", RegexOptions.Compiled);
            _cmdCommandNameRegex = new Regex(@"(?<!\w)" + escapedDataDirectory + @"[^\s|""]+", RegexOptions.Compiled);
            // The lookbehind allows any run of word characters, '+', '_', '|' or '\' after the
            // data directory, so the first digits reachable that way are taken. For example,
            // D:\Data\x\svc_7\run.cmd gives 7. A '-' or '.' breaks the run.
            _cmdProcessIndexRegex = new Regex(@"(?<=" + escapedDataDirectory + @"[\w+_|\\]*)\d+", RegexOptions.Compiled);
            // Needed because the '-' in "run-cacheserver" lies outside the class used by the
            // generic cmd index regex, so that regex cannot reach the digits after it. This one
            // names the prefix explicitly. For example,
            // D:\Data\cacheserver\run-cacheserver_940449174\... gives 940449174.
            _cacheServerProcessIndexRegex = new Regex(@"(?<=" + escapedDataDirectory + @"cacheserver[/|\\]run-cacheserver_[\w+_|\\]*)\d+", RegexOptions.Compiled);
        }

        /// <summary>
        /// Runs the synchronous WMI calls on a pool thread. The tabsvc.exe tree is collected first,
        /// then the services.exe extras, both into one builder. A missing root process only logs a
        /// warning and skips its branch. More than one process with a root name throws
        /// InvalidOperationException, and then the cache keeps its previous contents.
        /// </summary>
        [Trace]
        public async Task<IImmutableList<TsmProcess>> GetProcessesAsync(CancellationToken cancel)
        {
            return await Task.Run(async () =>
            {
                // Targets the CIMV2 namespace on the local machine, which "." denotes.
                var scope = new ManagementScope(@"\\.\root\CIMV2");
                var tsmProcesses = ImmutableArray.CreateBuilder<TsmProcess>();
                var tabsvcPid = FindRootProcessIdByName(scope, TABSVC_PROC_NAME);
                if (tabsvcPid.HasValue)
                {
                    await FindRecursiveChildProcessesAsync(scope, tsmProcesses, cancel, new[] { tabsvcPid.Value });
                }
                var systemServicesPid = FindRootProcessIdByName(scope, SYSTEM_SERVICES_NAME);
                if (systemServicesPid.HasValue)
                {
                    await FindExtraServiceProcessesAsync(scope, tsmProcesses, systemServicesPid.Value, cancel);
                }
                
                // The warning fires only when both branches produced nothing.
                if (!tsmProcesses.Any())
                {
                    _logger.LogWarning(PTEventId.NoTableauServiceFoundRunning, "No TSM processes were found running on this machine");
                }

                // update memory cache
                lock (_syncLock)
                {
                    // The ids and the flag change under one lock, matching the lock in
                    // GetCachedProcessIds.
                    _cachedProcessIds = tsmProcesses.Select(p => p.ProcessId).ToImmutableArray();
                    _cacheInitialized = true;
                }

                // The cast gives the lambda the IImmutableList result type that the method's task
                // declares.
                return (IImmutableList<TsmProcess>)tsmProcesses.ToImmutable();
            }, cancel);
        }

        /// <summary>
        /// Copies both fields out under the lock. The list is immutable, so callers can keep using
        /// it without holding the lock.
        /// </summary>
        public (bool Initialized, IImmutableList<uint> ProcessIds) GetCachedProcessIds()
        {
            lock (_syncLock)
            {
                return (_cacheInitialized, _cachedProcessIds);
            }
        }

        /// <summary>
        /// Queries the children of the given parents in batches of up to 500 by OR-ing
        /// ParentProcessId conditions. It appends the children found and then recurses on their ids
        /// until no more children turn up. An empty or null id list ends the recursion.
        /// </summary>
        private async Task FindRecursiveChildProcessesAsync(ManagementScope scope, ImmutableArray<TsmProcess>.Builder results, CancellationToken cancel, params uint[] processIds)
        {
            ImmutableArray<TsmProcess> childProcesses;
            if (processIds.IsNullOrEmpty())
            {
                return;
            }

            // remove duplicates
            processIds = processIds.Distinct().ToArray();

            // The batch size caps how many OR terms a single WQL query carries.
            await processIds.BatchAsync(500, async batch =>
            {
                var queryStr = string.Join(" OR ", batch.Select(pid => $"{PARENT_PID_PROPERTY} = {pid}"));
                var query = new SelectQuery(TSM_PROCESS_QUERY_ROOT + " WHERE (" + queryStr + ")");

                using (var mos = _wmiSearcherFactory.Create(scope, query))
                {
                    childProcesses = ManagementObjectSearchToProcessCollection(mos);
                }
                // Children that were skipped, being ignored or without an index, are neither added
                // nor searched further, so their descendants are not found through them.
                if (childProcesses.Any())
                {
                    results.AddRange(childProcesses);
                    var pids = childProcesses.Select(p => p.ProcessId).ToArray();
                    await FindRecursiveChildProcessesAsync(scope, results, cancel, pids);
                }
            }, cancel);
        }

        private uint? FindRootProcessIdByName(ManagementScope scope, string name)
        {
            // nameof(Process.Name) yields "Name", which is also the WMI property being filtered.
            var query = new SelectQuery($"{PROCESS_ID_QUERY_ROOT} WHERE {nameof(Process.Name)} = '{name}'");
            using (var mos = _wmiSearcherFactory.Create(scope, query))
            {
                // Returns null when no process has this name and throws when more than one does.
                var pid = ManagementObjectSearchToProcessId(mos, name);
                if (!pid.HasValue)
                {
                    _logger.LogWarning("Expected root process {name} was not found running.", name);
                }
                return pid;
            }
        }

        /// <summary>
        /// Looks only at direct children of services.exe and keeps the four named executables,
        /// compared after lowercasing. It adds those and then walks their descendants with the same
        /// recursive search.
        /// </summary>
        private async Task FindExtraServiceProcessesAsync(ManagementScope scope, ImmutableArray<TsmProcess>.Builder results, uint systemServicesPid, CancellationToken cancel)
        {
            List<uint> pidsOfInterest;
            var query = new SelectQuery($"{TSM_PROCESS_QUERY_ROOT} WHERE {PARENT_PID_PROPERTY} = {systemServicesPid}");
            using (var mos = _wmiSearcherFactory.Create(scope, query))
            using (var processes = mos.Get())
            {
                // Sized to the number of children, an upper bound for the kept ids.
                pidsOfInterest = new List<uint>(processes.Count);
                foreach (var process in processes)
                {
                    var name = (process.Properties["Name"].Value.ToString() ?? "").ToLower();
                    if (name == "tabadmincontroller.exe" || name == "appzookeeper.exe" || name == "activationservice.exe" || name == "lmgrd.exe")
                    {
                        // For these four names, ParseToTsmProcess assigns index 0 without looking
                        // at the command line.
                        var tsmProcess = ManagementObjectToProcess(WmiPropertiesToDictionary(process.Properties));
                        if (tsmProcess != null)
                        {
                            pidsOfInterest.Add(tsmProcess.ProcessId);
                            results.Add(tsmProcess);
                        }
                    }
                }
            }

            if (pidsOfInterest.Any())
            {
                await FindRecursiveChildProcessesAsync(scope, results, cancel, pidsOfInterest.ToArray());
            }
        }
        
        // This is to help unit test as PropertyDataCollection is sealed, so Moq cannot mock it.
        private static IDictionary<string, object> WmiPropertiesToDictionary(PropertyDataCollection properties)
        {
            // Copies each property's name and value. Add throws if a name repeats.
            var collection = new Dictionary<string, object>();
            foreach (var property in properties)
            {
                collection.Add(property.Name, property.Value);
            }
            return collection;
        }

        private uint ParsePid(IDictionary<string, object> properties, string propertyName)
        {
            // A missing key throws KeyNotFoundException. A null value becomes an empty string,
            // which uint.Parse rejects with FormatException, so every row must carry a numeric id.
            return uint.Parse(properties[propertyName]?.ToString() ?? string.Empty, PTCulture.Default);
        }

        [Trace]
        private uint? ManagementObjectSearchToProcessId(IWmiObjectSearcher mos, string expectedName)
        {
            using (var queryResults = mos.Get())
            {
                // A root name must match at most one running process.
                if (queryResults.Count > 1)
                {
                    throw new InvalidOperationException($"Unexpected number: {queryResults.Count} of {expectedName} process found running.");
                }

                // The loop runs at most once here: it returns the single row's ProcessId, and zero
                // rows fall through to null.
                foreach (var result in queryResults)
                {
                    return ParsePid(WmiPropertiesToDictionary(result.Properties), PID_PROPERTY);
                }

                return null;
            }
        }

        [Trace]
        private ImmutableArray<TsmProcess> ManagementObjectSearchToProcessCollection(IWmiObjectSearcher mos)
        {
            using (var queryResults = mos.Get())
            {
                // The builder starts with capacity for every row, but rows that map to null are
                // skipped.
                var results = ImmutableArray.CreateBuilder<TsmProcess>(queryResults.Count);
                foreach (var managementObject in queryResults)
                {
                    var process = ManagementObjectToProcess(WmiPropertiesToDictionary(managementObject.Properties));
                    if (process != null)
                    {
                        results.Add(process);
                    }
                }
                return results.ToImmutable();
            }
        }

        /// <summary>
        /// Parses every field before the name filter, so a bad id throws even for an ignored
        /// process. CreationDate is converted to UTC, while TerminationDate is left as the
        /// converter returns it.
        /// </summary>
        internal TsmProcess ManagementObjectToProcess(IDictionary<string, object> properties)
        {
            var pid = ParsePid(properties, PID_PROPERTY);
            var parentPid = ParsePid(properties, PARENT_PID_PROPERTY);

            var name = properties["Name"]?.ToString() ?? string.Empty;
            var creationDate = ManagementDateTimeConverter.ToDateTime(properties["CreationDate"]?.ToString()).ToUniversalTime();
            var commandLine = properties["CommandLine"]?.ToString() ?? string.Empty;
            var terminationDate = properties["TerminationDate"] == null
                ? default(DateTime?)
                : ManagementDateTimeConverter.ToDateTime(properties["TerminationDate"].ToString());

            // The set compares ignoring case, so "ConHost.exe" is skipped as well.
            if (_ignoredTsmChildProcessNames.Contains(name))
            {
                // ignore child processes that are not relevant, such as 'tasklist.exe', etc
                return null;
            }

            var process = new Process(pid, parentPid, name, creationDate, terminationDate, commandLine);
            return ParseToTsmProcess(process);
        }

        /// <summary>
        /// Chooses how to read the index by process name. cmd.exe uses the data directory regexes,
        /// or the cacheserver regex when the command line mentions run-cacheserver. The four root
        /// service names get index 0 directly. Everything else uses the services directory regexes.
        /// The first regex isolates the path token; the second reads digits only within that token.
        /// </summary>
        private TsmProcess ParseToTsmProcess(IProcess process)
        {
            process.AgainstNull(nameof(process));

            Regex cmdNameRegex, cmdProcessId;
            // Case-insensitive, so "CMD.EXE" takes this branch too.
            if (string.Equals("cmd.exe", process.Name, StringComparison.OrdinalIgnoreCase))
            {
                // all child processes of framework belonging to a service will start from cmd.exe process
                cmdNameRegex = _cmdCommandNameRegex;
                cmdProcessId = _cmdProcessIndexRegex;
                // some process instances contain a JMX port in the command line to start ex: run-cacheserver_940449174/cacheserver/20187
                // however they all seem to use a single JMX port for all child process instances
                var isCacheServer = process.CommandLine?.Contains(@"run-cacheserver", StringComparison.OrdinalIgnoreCase) ?? false;
                if (isCacheServer)
                {
                    cmdProcessId = _cacheServerProcessIndexRegex;
                }
            }
            else if (String.Equals("tabadmincontroller.exe", process.Name, StringComparison.OrdinalIgnoreCase) ||
                     String.Equals("lmgrd.exe", process.Name, StringComparison.OrdinalIgnoreCase) ||
                     String.Equals("appzookeeper.exe", process.Name, StringComparison.OrdinalIgnoreCase) ||
                     String.Equals("activationservice.exe", process.Name, StringComparison.OrdinalIgnoreCase))
            {
                return new TsmProcess(process, 0);
            }
            else
            {
                // all child processes of framework belonging to a service will start from normal services directory
                cmdNameRegex = _packageCommandNameRegex;
                cmdProcessId = _packageProcessIndexRegex;
            }

            // A null command line is treated as empty, which cannot match, and ends in the warning
            // below.
            var commandMatch = cmdNameRegex.Match(process.CommandLine ?? string.Empty);
            if (commandMatch.Success)
            {
                var idMatch = cmdProcessId.Match(commandMatch.Value);
                // Digits above uint.MaxValue fail TryParse and also fall through to the warning.
                if (idMatch.Success && uint.TryParse(idMatch.Value, out var pid))
                {
                    // found a process id match for TSM CLI assigned index
                    return new TsmProcess(process, pid);
                }
            }

            _logger.LogWarning(PTEventId.FailedToDetermineIndexOfTsmChildProcess,
                "Process index cannot be determined for {processName} (PID {processId}) with command line {commandLine}. If command line is empty, ensure agent is running as the same user as Seldavex Server?",
                process.Name, process.ProcessId, process.CommandLine);
            // Null tells the callers to drop this process and not to search its children.
            return null;
        }
    }
}
