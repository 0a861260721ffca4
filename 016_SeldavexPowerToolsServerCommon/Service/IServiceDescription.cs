namespace Seldavex.PowerTools.Server.Common.Service
{
    /// <summary>
    /// A service the host installs and controls.
    /// </summary>
    public interface IServiceDescription
    {
        string Name { get; }

        string DisplayName { get; }

        string Description { get; }

        /// <summary>
        /// The host argument (for example <c>--agent</c>) that limits a command to this service.
        /// </summary>
        string ArgumentIdentifier { get; }

        /// <summary>
        /// Position when services are installed and started; stop and uninstall go in reverse.
        /// </summary>
        int Order { get; }
    }
}
