namespace Seldavex.PowerTools.Server.Common.Service
{
    public class WindowsServiceDescription : ServiceDescription, IWindowsServiceDescription
    {
        public WindowsServiceDescription(IServiceDescription description, WindowsServiceManager serviceManager) : base(description)
        {
            ServiceManager = serviceManager;
        }

        public WindowsServiceManager ServiceManager { get; }
    }
}
