/*
 * Carries the services and switches a log simulation run needs, gathered once from the command
 * line and runtime setup. Services arrive through the constructor and are read-only. The directory
 * lists and the source-to-output mapping start empty and are filled in afterwards. The scalar
 * switches are settable properties that keep their type defaults until they are assigned.
 */
using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Net.Http;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Agent.LogTracking;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Server.Agent.Background.Simulation
{
    /// <summary>
    /// Bundles necessary command line and runtime configurations for log simulation.
    /// </summary>
    public class SimulationStartupOptions
    {
        public IRmtApplicationEnvironment PowerToolsAppEnv { get; }
        public IAgentSettings AgentSettings { get; }
        public ITableauConfigReader SeldavexConfigReader { get; }
        public ITableauServerLogEnvironmentFactory TableauServerLogEnvironmentFactory { get; }
        public ILoggerFactory LoggerFactory { get; }
        public IMetricsLogger MetricsLogger { get; }
        public ILogReader LogReader { get; }
        public ITableauServerUrlParser SeldavexServerUrlParser { get; }
        public ITransientErrorDetector TransientErrorDetector { get; }
        public ITaskDelayer TaskDelayer { get; }
        public IFileSystem FileSystem { get; }

        public List<string> SeldavexLogDirs { get; } = new List<string>();
        public List<string> PerfLogDirs { get; } = new List<string>();
        /// <summary>
        /// Starts at DateTimeOffsetRange.Empty, and LogTimeOffset starts at zero, so neither a
        /// range nor a shift is set until assigned.
        /// </summary>
        public DateTimeOffsetRange FilterLogTimeRange { get; set; } = DateTimeOffsetRange.Empty;
        public TimeSpan LogTimeOffset { get; set; } = TimeSpan.Zero;
        public IFileHistorySerializerFactory FileHistorySerializerFactory { get; set; } = MemoryFileHistorySerializerFactory.Instance;

        public SimulationStartupOptions(IRmtApplicationEnvironment powerToolsAppEnv, IAgentSettings agentSettings,
            ITableauConfigReader seldavexConfigReader, ILoggerFactory loggerFactory,
            IMetricsLogger metricsLogger, ILogReader logReader,
            ITableauServerUrlParser seldavexServerUrlParser,
            ITableauServerLogEnvironmentFactory seldavexServerLogEnvironmentFactory,
            ITransientErrorDetector errorDetector,
            ITaskDelayer taskDelayer, IFileSystem fileSystem)
        {
            // Only loggerFactory is checked for null; every other dependency is stored as given
            // and may be null.
            PowerToolsAppEnv = powerToolsAppEnv;
            AgentSettings = agentSettings;
            SeldavexConfigReader = seldavexConfigReader;

            LoggerFactory = Guard.AgainstNull(loggerFactory, nameof(loggerFactory));

            MetricsLogger = metricsLogger;
            LogReader = logReader;
            SeldavexServerUrlParser = seldavexServerUrlParser;
            TableauServerLogEnvironmentFactory = seldavexServerLogEnvironmentFactory;
            TransientErrorDetector = errorDetector;
            TaskDelayer = taskDelayer;
            FileSystem = fileSystem;
            // Created here so the mapping is not null after construction, though the public setter
            // can still replace it.
            SourceAndOutputDirMapping = new Dictionary<string, string>();
        }

        public TableauProductVersion SeldavexVersion { get; set; }
        /// <summary>
        /// Starts at 0; a SimulationSpeedController given 0 does no pacing at all.
        /// </summary>
        public decimal PlaybackSpeedMultiplier { get; set; }
        public bool DisableGraphGuesses { get; set; }
        public bool DisablePublishing { get; set; }
        public bool EnableLogFileTracking { get; set; }
        public bool ListSourcesAndExit { get; set; }
        public bool UnorderedRouting { get; set; }

        public Dictionary<string, string> SourceAndOutputDirMapping { get; set; }
    }
}
