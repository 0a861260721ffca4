namespace Seldavex.PowerTools.Server.Common.Service
{
    public class LinuxServiceDescription : ServiceDescription, ILinuxServiceDescription
    {
        public LinuxServiceDescription(IServiceDescription description, LinuxServiceFile serviceFile) : base(description)
        {
            ServiceFile = serviceFile;
        }

        public LinuxServiceFile ServiceFile { get; }
    }
}
