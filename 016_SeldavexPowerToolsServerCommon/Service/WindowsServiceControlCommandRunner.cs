using System;
using System.Diagnostics;
using System.Runtime.Versioning;
using System.Threading;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.CommandLine;

namespace Seldavex.PowerTools.Server.Common.Service
{
    /// <summary>
    /// Changes an installed service's account with <c>sc.exe config</c>.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public class WindowsServiceControlCommandRunner : IWindowsServiceControlCommandRunner
    {
        private readonly ILogger _logger;

        public WindowsServiceControlCommandRunner(ILogger<WindowsServiceControlCommandRunner> logger)
        {
            _logger = logger;
        }

        public bool RunSetUserCommand(IWindowsServiceDescription service, WindowsServiceUser user, CancellationToken cancel)
        {
            var startInfo = new ProcessStartInfo("sc.exe") { UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true };
            startInfo.ArgumentList.Add("config");
            startInfo.ArgumentList.Add(service.Name);
            startInfo.ArgumentList.Add("obj=");
            startInfo.ArgumentList.Add(user.UserType == WindowsServiceUserType.LocalSystem ? "LocalSystem" : user.FileSystemUsername);
            // Only a named user has a password; built-in and virtual accounts take none.
            if (user.UserType == WindowsServiceUserType.LocalUser)
            {
                startInfo.ArgumentList.Add("password=");
                startInfo.ArgumentList.Add(user.Password ?? string.Empty);
            }

            using var process = Process.Start(startInfo);
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExitAsync(cancel).GetAwaiter().GetResult();
            if (process.ExitCode != 0)
            {
                _logger.LogError("sc.exe config {service} obj= {account} failed with exit code {exitCode}: {output}", service.Name, user.FileSystemUsername, process.ExitCode, output.Trim());
                return false;
            }
            return true;
        }
    }
}
