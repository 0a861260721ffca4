using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Configuration;

namespace Seldavex.PowerTools.Server.Common.Messaging.Director
{
    /// <summary>
    /// Asks the director for the status of the server application.
    /// </summary>
    public class PowerToolsServerStatusRequest
    {
    }

    public enum PowerToolsServerStatus
    {
        Unknown = 0,
        Running,
    }

    /// <summary>
    /// Licence status of an environment.
    /// </summary>
    public enum PowerToolsServerEnvironmentStatus
    {
        Unknown = 0,
        Green,
        Okay,
        Error,
    }

    public class PowerToolsServerEnvironmentStatusInfo
    {
        /// <summary>
        /// The agents of the environment.
        /// </summary>
        public List<Guid> AgentKeys { get; set; } = new List<Guid>();

        public PowerToolsServerEnvironmentStatus Status { get; set; }
    }

    /// <summary>
    /// The director's answer to <see cref="PowerToolsServerStatusRequest"/>.
    /// </summary>
    public class PowerToolsServerStatusInfo
    {
        /// <summary>
        /// What is assumed while the director has not answered.
        /// </summary>
        public static PowerToolsServerStatusInfo Unknown => new PowerToolsServerStatusInfo { Status = PowerToolsServerStatus.Unknown, RunMode = PowerToolsServerRunMode.Disabled };

        public PowerToolsServerStatus Status { get; set; }

        public PowerToolsServerRunMode RunMode { get; set; }

        public List<PowerToolsServerEnvironmentStatusInfo> Environments { get; set; } = new List<PowerToolsServerEnvironmentStatusInfo>();

        /// <summary>
        /// Whether the status can no longer change while the server runs: it runs, and is not in a database state it leaves again.
        /// </summary>
        public bool IsFinalStatus => Status == PowerToolsServerStatus.Running
            && RunMode != PowerToolsServerRunMode.UpgradingDatabase
            && RunMode != PowerToolsServerRunMode.DatabaseIncompatible;

        /// <summary>
        /// The status of the environment the agent belongs to; <see cref="PowerToolsServerEnvironmentStatus.Unknown"/> when none has it.
        /// </summary>
        public PowerToolsServerEnvironmentStatusInfo EnvironmentStatusForAgent(Guid agentKey)
            => Environments?.FirstOrDefault(x => x?.AgentKeys?.Contains(agentKey) == true)
               ?? new PowerToolsServerEnvironmentStatusInfo { AgentKeys = new List<Guid> { agentKey }, Status = PowerToolsServerEnvironmentStatus.Unknown };
    }
}
