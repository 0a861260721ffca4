using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Server.Agent
{
    /// <summary>
    /// A server install found on this machine: its name, product version and service executable.
    /// Two installs are equal when all three are equal.
    /// </summary>
    public sealed record TableauServerInstall(string Name, TableauProductVersion Version, string ExecutablePath)
    {
        public override string ToString() => $"{Name} ({Version}) at \"{ExecutablePath}\"";
    }
}
