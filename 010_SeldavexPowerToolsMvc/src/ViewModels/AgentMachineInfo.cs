/*
 * Mutable struct that bundles what is known about one agent machine: its names, gateway scheme,
 * host and port, IP addresses, Tableau Server version and processes.
 */
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Mvc.ViewModels
{
    public struct AgentMachineInfo
    {
        public string MachineName { get; set; }
        public string HostName { get; set; }

        public string GatewayScheme { get; set; }
        public string GatewayHostName { get; set; }
        public int GatewayPort { get; set; }

        /// <summary>
        /// Being a struct it is copied on assignment, but this array stays shared between the
        /// copies.
        /// </summary>
        public string[] IpAddresses { get; set; }

        public TableauProductVersion TableauServerVersion { get; set; }
        public ProcessInstanceCollection Processes { get; set; }
    }
}
