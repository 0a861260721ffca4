namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// The account a Windows service is installed to run as.
    /// </summary>
    public sealed class WindowsServiceUser
    {
        public WindowsServiceUser(WindowsServiceUserType userType, string serviceName, string username = null, string password = null)
        {
            UserType = userType;
            Username = username;
            Password = password;
            FileSystemUsername = userType switch
            {
                WindowsServiceUserType.LocalService => @"NT AUTHORITY\LocalService",
                WindowsServiceUserType.LocalSystem => @"NT AUTHORITY\SYSTEM",
                WindowsServiceUserType.NetworkService => @"NT AUTHORITY\NetworkService",
                WindowsServiceUserType.VirtualAccount => @"NT SERVICE\" + serviceName,
                _ => username,
            };
        }

        public WindowsServiceUserType UserType { get; }

        public string Username { get; }

        public string Password { get; }

        /// <summary>
        /// The account name as file system permissions and user rights name it.
        /// </summary>
        public string FileSystemUsername { get; }

        /// <summary>
        /// Reads the run-as arguments (<c>username</c>, <c>password</c>, <c>localservice</c>, <c>localsystem</c>,
        /// <c>networkservice</c>, <c>virtualaccount</c>); without any, the service runs as <paramref name="defaultUserType"/>.
        /// </summary>
        public static WindowsServiceUser FromHostArguments(string[] args, string serviceName, WindowsServiceUserType defaultUserType)
        {
            ConsoleUtil.TryGetArgValue(args, "username", out var username);
            ConsoleUtil.TryGetArgValue(args, "password", out var password);
            var userType = ConsoleUtil.HasArg(args, "virtualaccount") ? WindowsServiceUserType.VirtualAccount
                : ConsoleUtil.HasArg(args, "localservice") ? WindowsServiceUserType.LocalService
                : ConsoleUtil.HasArg(args, "localsystem") ? WindowsServiceUserType.LocalSystem
                : ConsoleUtil.HasArg(args, "networkservice") ? WindowsServiceUserType.NetworkService
                : username != null ? WindowsServiceUserType.LocalUser
                : defaultUserType;
            return new WindowsServiceUser(userType, serviceName, username, password);
        }
    }
}
