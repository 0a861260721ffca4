namespace Seldavex.PowerTools.Server.Common.Service
{
    public interface ILinuxServiceDescription : IServiceDescription
    {
        /// <summary>
        /// The systemd unit that runs the service.
        /// </summary>
        LinuxServiceFile ServiceFile { get; }
    }
}
