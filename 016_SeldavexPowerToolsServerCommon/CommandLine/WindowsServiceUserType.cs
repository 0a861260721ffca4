namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// The account a Windows service runs as; chosen by the host's run-as arguments.
    /// </summary>
    public enum WindowsServiceUserType
    {
        /// <summary>A local or domain user given by <c>username</c> and <c>password</c>.</summary>
        LocalUser,
        LocalService,
        LocalSystem,
        NetworkService,
        /// <summary>The virtual account <c>NT SERVICE\&lt;service name&gt;</c>.</summary>
        VirtualAccount,
        VirtualServiceAccount = VirtualAccount,
    }
}
