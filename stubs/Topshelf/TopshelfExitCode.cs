// Stand-in for the Topshelf package (not served by the registry): the exit codes HostFactory.Run returns.
namespace Topshelf
{
    /// <summary>
    /// Result of <see cref="HostFactory.Run"/>; the numbers follow the Windows error codes of the service control manager.
    /// </summary>
    public enum TopshelfExitCode
    {
        Ok = 0,
        AbnormalExit = 1,
        ServiceNotInstalled = 1060,
    }
}
