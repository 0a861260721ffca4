using System;
using System.IO;
using System.Runtime.Versioning;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.CommandLine;

namespace Seldavex.PowerTools.Server.Common.Service
{
    /// <summary>
    /// Grants a service account rights on a directory, inherited by everything in it.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public class WindowsDirectoryPermissioner : IWindowsDirectoryPermissioner
    {
        private readonly ILogger _logger;

        public WindowsDirectoryPermissioner(ILogger<WindowsDirectoryPermissioner> logger)
        {
            _logger = logger;
        }

        public bool UpdateDirectoryPermissions(WindowsServiceUser user, string directory, FileSystemRights rights, bool appendPermissions)
        {
            try
            {
                var directoryInfo = new DirectoryInfo(directory);
                var security = directoryInfo.GetAccessControl();
                var rule = new FileSystemAccessRule(new NTAccount(user.FileSystemUsername), rights,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow);
                // Appending adds to the account's existing rights; otherwise they are replaced by these.
                security.ModifyAccessRule(appendPermissions ? AccessControlModification.Add : AccessControlModification.Set, rule, out var modified);
                directoryInfo.SetAccessControl(security);
                return modified;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Could not grant {user} {rights} on {directory}.", user.FileSystemUsername, rights, directory);
                return false;
            }
        }
    }
}
