using System;
using System.Diagnostics;
using System.IO.Abstractions;
using System.Threading;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.CommandLine;

namespace Seldavex.PowerTools.Server.Common.Service
{
    /// <summary>
    /// Manages systemd services through <c>systemctl</c>: install writes the unit file, reloads systemd and enables the unit;
    /// uninstall stops and disables it and removes the unit file.
    /// </summary>
    public class LinuxServiceManager : ILinuxServiceManager
    {
        private const string SYSTEMCTL = "systemctl";

        private readonly IFileSystem _fileSystem;
        private readonly ILogger _logger;

        public LinuxServiceManager(IFileSystem fileSystem, ILogger<LinuxServiceManager> logger)
        {
            _fileSystem = fileSystem;
            _logger = logger;
        }

        public bool Install(ILinuxServiceDescription service, CancellationToken cancel, ICommandOutputWriter output = null)
        {
            var unitFile = service.ServiceFile;
            _fileSystem.Directory.CreateDirectory(_fileSystem.Path.GetDirectoryName(unitFile.Path));
            _fileSystem.File.WriteAllText(unitFile.Path, unitFile.Contents);
            output?.WriteLine("Wrote the systemd unit file {path}.", unitFile.Path);

            return RunSystemctl(cancel, output, "daemon-reload")
                && RunSystemctl(cancel, output, "enable", service.Name);
        }

        /// <summary>
        /// A service without a unit file is not installed and counts as uninstalled.
        /// </summary>
        public bool Uninstall(ILinuxServiceDescription service, CancellationToken cancel, ICommandOutputWriter output = null)
        {
            var unitFile = service.ServiceFile;
            if (!_fileSystem.File.Exists(unitFile.Path))
            {
                output?.WriteLine("The {service} service is not installed.", service.Name);
                return true;
            }

            if (!Stop(service.Name, cancel, output) || !RunSystemctl(cancel, output, "disable", service.Name))
            {
                return false;
            }

            _fileSystem.File.Delete(unitFile.Path);
            return RunSystemctl(cancel, output, "daemon-reload");
        }

        public bool Start(string serviceName, CancellationToken cancel, ICommandOutputWriter output = null)
            => RunSystemctl(cancel, output, "start", serviceName);

        public bool Stop(string serviceName, CancellationToken cancel, ICommandOutputWriter output = null)
            => RunSystemctl(cancel, output, "stop", serviceName);

        /// <summary>
        /// Runs systemctl and waits for it; true when it exits with code 0.
        /// </summary>
        private bool RunSystemctl(CancellationToken cancel, ICommandOutputWriter output, params string[] args)
        {
            var startInfo = new ProcessStartInfo(SYSTEMCTL)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                CreateNoWindow = true,
            };
            foreach (var arg in args)
            {
                startInfo.ArgumentList.Add(arg);
            }

            var commandLine = SYSTEMCTL + " " + string.Join(" ", args);
            try
            {
                using var process = Process.Start(startInfo);
                var stdout = process.StandardOutput.ReadToEndAsync(cancel);
                var stderr = process.StandardError.ReadToEndAsync(cancel);
                process.WaitForExitAsync(cancel).GetAwaiter().GetResult();
                _logger.LogDebug("{command} exited with code {exitCode}: {output} {error}", commandLine, process.ExitCode, stdout.Result, stderr.Result);
                if (process.ExitCode != 0)
                {
                    output?.WriteErrorLine($"{commandLine} failed with exit code {process.ExitCode}. {stderr.Result.Trim()}");
                    return false;
                }
                return true;
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                _logger.LogError(ex, "Failed to run {command}.", commandLine);
                output?.WriteErrorLine($"Failed to run {commandLine}.", ex);
                return false;
            }
        }
    }
}
