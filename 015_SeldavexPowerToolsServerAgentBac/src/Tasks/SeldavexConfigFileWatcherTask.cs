/*
 * Polls the server's workgroup.yml and, when its last-write time has changed and the newly read
 * version or process topology differs from what the agent is running with, publishes a node
 * configuration update and stops the application. Each run compares the file's timestamp with one
 * kept in a static field, rereads the version and defined processes only on a change, and decides
 * relevance in IsRelevantConfigChange. Timestamp changes that alter neither value are logged and
 * otherwise ignored.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Processes;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Background;
using Seldavex.PowerTools.Server.Common.Background.Processing;
using Seldavex.PowerTools.Server.Common.DataAnnotations;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Server.Agent.Background.Tasks
{
    [PublishesTo("NodeConfigurationUpdateProcessor")]
    public class SeldavexConfigFileWatcherTask : IBackgroundTask
    {
        private readonly ITableauAgentEnvironment _environment;
        private readonly ITableauConfigReader _configReader;
        private readonly IMessageQueueClient _messageQueue;
        private readonly Agent.Configuration.IAgentSettings _agentSettings;
        private readonly IBackgroundApplicationLifetime _applicationLifetime;
        private readonly ILogger _log;

        /// <summary>
        /// Static, so the timestamp persists across task instances for the life of the process.
        /// MinValue never equals a real write time, so the first run always reads the
        /// configuration.
        /// </summary>
        private static DateTime _lastModifiedTime = DateTime.MinValue;

        public SeldavexConfigFileWatcherTask(ITableauAgentEnvironment environment, ITableauConfigReader configReader, IMessageQueueClient messageQueue, Agent.Configuration.IAgentSettings agentSettings, IBackgroundApplicationLifetime applicationLifetime, ILogger<SeldavexConfigFileWatcherTask> log)
        {
            this._environment = environment;
            this._configReader = configReader;
            this._messageQueue = messageQueue;
            this._agentSettings = agentSettings;
            this._applicationLifetime = applicationLifetime;
            this._log = log;
        }

        /// <summary>
        /// Returns true for any topology change, and for a version change unless a manual override
        /// with a fixed product version is set. Under that override, a version change alone returns
        /// false.
        /// </summary>
        private bool IsRelevantConfigChange(ITableauAgentServerInfo old, TableauProductVersion newVersion, SeldavexProcessDefinitionCollection newProcs, ILogger log)
        {
            if (old.Version != newVersion)
            {
                if (_agentSettings.TableauServer.Override && _agentSettings.TableauServer.ProductVersion.HasValue)
                {
                    log.LogDebug("Version change detected in Seldavex Server configuration but skipping restart due to manual config override - Current Version: {current}, New Version: {new}", old.Version, newVersion);
                }
                else
                {
                    log.LogInformation("Version change detected in Seldavex Server configuration - Current Version: {current}, New Version: {new}", old.Version, newVersion);
                    return true;
                }
            }

            // Topology is still checked after an overridden version change, so a process change
            // triggers a restart even under an override.
            if (!old.DefinedProcesses.TopologyEquals(newProcs))
            {
                log.LogInformation("Topology change detected in Seldavex Server configuration. Current Topology:\n {current}\n New Topology:\n {new}", old.DefinedProcesses, newProcs);
                return true;
            }

            return false;
        }

        public async Task ProcessAsync(IBackgroundTaskProcessingContext ctx, CancellationToken cancel)
        {
            // Guard statements.
            _ = Guard.AgainstNull(this._environment.TableauServer, nameof(this._environment.TableauServer));

            // Path to file to watch is the Seldavex Server yml config directory.
            string fileWatcherDir = this._environment.TableauServer.YamlConfigDirectory ?? string.Empty;

            // File to watch.
            string fileToWatch = Path.Combine(fileWatcherDir, "workgroup.yml");

            // Check last time modified - only interested in when file is UPDATED, not created/deleted.
            var modTime = File.GetLastWriteTimeUtc(fileToWatch);
            // This is an equality check only, so any different timestamp, earlier or later, counts
            // as a change. If the file is missing, the platform returns the same fixed time for it
            // on every run, so later runs return here.
            if (_lastModifiedTime == modTime)
                return;

            // The timestamp is stored before the configuration is read, so if reading throws, the
            // same timestamp is skipped on the next run.
            _lastModifiedTime = modTime;

            // Read the current version and defined processes.
            var version = this._configReader.ReadVersion(this._environment.TableauServer.SystemConfigDirectory);
            var procs = this._configReader.ReadDefinedProcesses(this._environment.TableauServer);

            if (!IsRelevantConfigChange(this._environment.TableauServer, version, procs, this._log))
            {
                this._log.LogDebug(PTEventId.AgentSeldavexConfigIrrelevantChange, "Irrelevant Seldavex Server configuration change detected - agent will continue.");
                return;
            }

            // Send an update message (version / defined processes etc)
            var updateMessage = new NodeConfigurationUpdateMessage(
                _agentSettings.AgentKey,
                version,
                procs.All.Select(p => new SeldavexProcessKey(p)));

            // Awaited before StopApplication so the update is handed to the queue before shutdown
            // begins.
            await this._messageQueue.PublishAsync(updateMessage);

            this._log.LogInformation(PTEventId.AgentSeldavexConfigChangeRestarting, "Seldavex Server configuration change detected - agent will restart.");

            // Shutdown the application
            this._applicationLifetime.StopApplication();
        }
    }
}
