/*
 * Configures an existing Windows service to run the agent host under a chosen account. Install
 * first stops any existing service through Uninstall, then grants the account the
 * log-on-as-service privilege and sets it as the service user. Virtual accounts are also added to
 * the built-in Performance Monitoring Users group. Finally the account gets full control over the
 * executable's start path and the startup configuration directory. Each step reports a bool, and
 * Install returns false at the first one that fails.
 */
using System.IO;
using System.IO.Abstractions;
using System.Runtime.Versioning;
using System.Threading;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Service;

namespace Seldavex.PowerTools.Server.Agent.Service
{
    [SupportedOSPlatform("windows")]
    public class HostWindowsServiceManager : WindowsServiceManager
    {
        /// <summary>
        /// Supplies the configuration directory whose permissions Install updates as its last step.
        /// </summary>
        private readonly IPowerToolsStartupConfiguration _startupConfig;

        public HostWindowsServiceManager(IFileSystem fileSystem,
            IWindowsServiceUserManager userManager,
            IWindowsServiceControlCommandRunner serviceControlCommandRunner,
            IPowerToolsStartupConfiguration startupConfig,
            IWindowsDirectoryPermissioner directoryPermissioner,
            ILogger<HostWindowsServiceManager> logger)
            : base(fileSystem, userManager, serviceControlCommandRunner, directoryPermissioner, logger)
        {
            _startupConfig = startupConfig;
        }

        public override bool Install(IWindowsServiceDescription service,
            WindowsServiceUser user, 
            bool appendPermissions,
            CancellationToken cancel,
            ICommandOutputWriter output = null)
        {
            // Uninstall stops the service if it exists, so the service is stopped before its
            // account and permissions change; if stopping fails, Install goes no further.
            if (!this.Uninstall(service, cancel, output))
            {
                return false;
            }

            if (!this.SetLogOnAsServicePrivilege(user))
            {
                return false;
            }

            if (!this.ServiceControlCommandRunner.RunSetUserCommand(service, user, cancel))
            {
                return false;
            }

            // Only virtual accounts join the monitoring group, and the result of TryAddUserToGroup
            // is not checked, so a failure there does not make Install return false.
            if (user.UserType == WindowsServiceUserType.VirtualAccount)
            {
                UserManager.TryAddUserToGroup(user.FileSystemUsername, System.Security.Principal.WellKnownSidType.BuiltinPerformanceMonitoringUsersSid);
            }

            // Both directories get FullControl, with appendPermissions passed through unchanged;
            // Path.Combine over a single element yields the configuration directory itself, and
            // the && means the second update runs only if the first succeeds.
            return this.DirectoryPermissioner.UpdateDirectoryPermissions(user, ExecutableStartPath, System.Security.AccessControl.FileSystemRights.FullControl, appendPermissions)
                && this.DirectoryPermissioner.UpdateDirectoryPermissions(user, Path.Combine(new[] { _startupConfig.ConfigurationDirectory }), System.Security.AccessControl.FileSystemRights.FullControl, appendPermissions);
        }

        public override bool Uninstall(IWindowsServiceDescription service, CancellationToken cancel, ICommandOutputWriter output = null)
        {
            // A service that does not exist counts as uninstalled, so true is returned without
            // calling Stop; otherwise the result is whatever Stop reports, and nothing is removed
            // here.
            if (!this.Test(service.Name, cancel).Exists)
            {
                return true;
            }

            if (!this.Stop(service.Name, cancel, output))
            {
                return false;
            }

            return true;
        }
    }
}
