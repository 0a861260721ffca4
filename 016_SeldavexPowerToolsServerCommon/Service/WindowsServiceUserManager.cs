using System;
using System.Diagnostics;
using System.Runtime.Versioning;
using System.Security.Principal;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Common.Service
{
    /// <summary>
    /// Adds service accounts to local groups with <c>net localgroup</c>.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public class WindowsServiceUserManager : IWindowsServiceUserManager
    {
        private const int ERROR_MEMBER_IN_ALIAS = 1378;

        private readonly ILogger _logger;

        public WindowsServiceUserManager(ILogger<WindowsServiceUserManager> logger)
        {
            _logger = logger;
        }

        public bool TryAddUserToGroup(string username, WellKnownSidType group)
        {
            try
            {
                var groupName = ((NTAccount)new SecurityIdentifier(group, null).Translate(typeof(NTAccount))).Value;
                // "BUILTIN\Performance Monitor Users" is known to net localgroup by its name alone.
                var localName = groupName.Substring(groupName.IndexOf('\\') + 1);
                var startInfo = new ProcessStartInfo("net.exe") { UseShellExecute = false, CreateNoWindow = true, RedirectStandardError = true };
                startInfo.ArgumentList.Add("localgroup");
                startInfo.ArgumentList.Add(localName);
                startInfo.ArgumentList.Add(username);
                startInfo.ArgumentList.Add("/add");
                using var process = Process.Start(startInfo);
                var error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                // An account already in the group counts as added.
                if (process.ExitCode == 0 || error.Contains(ERROR_MEMBER_IN_ALIAS.ToString()))
                {
                    return true;
                }
                _logger.LogError("Could not add {user} to the group {group}: {error}", username, groupName, error.Trim());
                return false;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Could not add {user} to the group {group}.", username, group);
                return false;
            }
        }
    }
}
