using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// Runs programs as child processes, reading their standard output and error in full.
    /// </summary>
    public class ExternalCommandRunner : IExternalCommandRunner
    {
        private readonly ILogger _logger;

        public ExternalCommandRunner(ILogger logger)
        {
            _logger = logger;
        }

        public ExternalCommandResult RunCommand(string command, string arguments, TimeSpan timeout, int successExitCode = 0,
            string workingDirectory = null, string standardInput = null, CancellationToken cancel = default)
        {
            var startInfo = new ProcessStartInfo(command, arguments ?? string.Empty)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                RedirectStandardInput = standardInput != null,
            };
            if (workingDirectory != null)
            {
                startInfo.WorkingDirectory = workingDirectory;
            }

            using var process = new Process { StartInfo = startInfo };
            try
            {
                process.Start();
            }
            catch (Exception ex) when (ex is Win32Exception || ex is InvalidOperationException)
            {
                _logger?.LogError(ex, "Unable to run {command} {arguments}", command, arguments);
                return new ExternalCommandResult(null, string.Empty, ex.Message, false, false);
            }

            var output = process.StandardOutput.ReadToEndAsync();
            var error = process.StandardError.ReadToEndAsync();
            if (standardInput != null)
            {
                process.StandardInput.Write(standardInput);
                process.StandardInput.Close();
            }

            bool exited;
            try
            {
                exited = process.WaitForExitAsync(cancel).Wait(timeout);
            }
            catch (AggregateException) when (cancel.IsCancellationRequested)
            {
                exited = false;
            }

            if (!exited)
            {
                try
                {
                    process.Kill(entireProcessTree: true);
                }
                catch (InvalidOperationException)
                {
                    // Ended meanwhile.
                }
                process.WaitForExit();
                _logger?.LogWarning("{command} {arguments} did not finish within {timeout}; it was stopped.", command, arguments, timeout);
                return new ExternalCommandResult(null, output.Result, error.Result, !cancel.IsCancellationRequested, false);
            }

            Task.WaitAll(output, error);
            var result = new ExternalCommandResult(process.ExitCode, output.Result, error.Result, false, process.ExitCode == successExitCode);
            if (!result.Successful)
            {
                _logger?.LogDebug("{command} {arguments} ended with {result}", command, arguments, result);
            }
            return result;
        }
    }
}
