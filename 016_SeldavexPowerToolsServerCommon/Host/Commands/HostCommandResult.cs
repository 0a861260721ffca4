namespace Seldavex.PowerTools.Server.Common.Host.Commands
{
    /// <summary>
    /// What the host does after its command processor has handled the arguments.
    /// </summary>
    public enum HostCommandResult
    {
        /// <summary>The command is done; the host stops.</summary>
        AppRequestsStop,
        /// <summary>No command took the arguments; the host runs or manages the service.</summary>
        RunService,
    }
}
