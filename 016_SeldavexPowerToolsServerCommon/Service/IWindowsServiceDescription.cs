namespace Seldavex.PowerTools.Server.Common.Service
{
    public interface IWindowsServiceDescription : IServiceDescription
    {
        /// <summary>
        /// Installs and controls the service; null when the service needs no setup of its own.
        /// </summary>
        WindowsServiceManager ServiceManager { get; }
    }
}
