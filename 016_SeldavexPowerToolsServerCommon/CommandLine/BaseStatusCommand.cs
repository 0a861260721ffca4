using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Director;
using Seldavex.PowerTools.Server.Common.Service;

namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// <c>status</c>: the checks a status command is made of; each writes its result, an error line for a failed check.
    /// </summary>
    public abstract class BaseStatusCommand : BaseCommand
    {
        private static readonly TimeSpan SERVICE_QUERY_TIMEOUT = TimeSpan.FromSeconds(10);
        private static readonly TimeSpan URL_TEST_TIMEOUT = TimeSpan.FromSeconds(10);

        protected BaseStatusCommand(IServiceProvider services, IRmtApplicationEnvironment appEnvironment, IFileSystem fileSystem, ICommandInput input,
            ILoggerFactory loggerFactory, IMetricsLogger metricsLogger, ICommandOutputWriter output = null)
            : base(services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger, output)
        {
        }

        public override string CommandName { get; } = "status";

        public override string CommandShortDesc { get; } = "Shows the status";

        public override string CommandLongSummary { get; } = "Checks the service, its settings and its connections and shows the results.";

        public override bool RequiresDatabaseAccess { get; }

        /// <summary>
        /// Checks whether the host service is installed and running (systemd on Linux, the service controller on Windows).
        /// </summary>
        /// <param name="requireInstalled">A service that is not installed is an error; else a warning.</param>
        /// <param name="requireRunning">An installed service that is not running is an error; else a warning.</param>
        protected void TestServiceStatus(bool requireInstalled, bool requireRunning, CancellationToken cancel)
        {
            using var scope = Services.CreateScope();
            var factory = scope.ServiceProvider.GetService<IServiceDescriptionFactory>();
            if (factory == null)
            {
                Output.WriteWarningLine("The service status cannot be checked by this application.");
                return;
            }

            var results = new List<(string Name, ServiceTestResult Result)>();
            if (OperatingSystem.IsWindows())
            {
                var name = factory.GetWindowsHostService().Name;
                results.Add((name, Services.GetService<IServiceController>()?.Test(name, cancel)));
            }
            else if (OperatingSystem.IsLinux())
            {
                factory.RunForMatchingLinuxServices(Array.Empty<string>(), service =>
                {
                    results.Add((service.Name, TestLinuxService(service.Name, cancel)));
                    return true;
                });
            }

            foreach (var (name, result) in results)
            {
                if (result == null)
                {
                    Output.WriteWarningLine($"The status of the {name} service could not be read.");
                }
                else if (!result.Exists)
                {
                    WriteCheckFailure(requireInstalled, $"The {name} service is not installed.");
                }
                else if (!result.IsRunning)
                {
                    WriteCheckFailure(requireRunning, $"The {name} service is not running.");
                }
                else
                {
                    Output.WriteLine($"The {name} service is running.");
                }
            }
        }

        /// <summary>
        /// Checks that the server URL setting holds valid http(s) URLs and that each answers; a wildcard host (<c>*</c>, <c>+</c>) is tried as localhost.
        /// </summary>
        protected async Task TestMasterUrlAsync(IRmtApplicationSettings settings, CancellationToken cancel)
        {
            var urls = (settings.ServerUrl ?? string.Empty).Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            if (urls.Length == 0)
            {
                Output.WriteErrorLine("No server URL is configured.");
                return;
            }

            using var client = new HttpClient { Timeout = URL_TEST_TIMEOUT };
            foreach (var url in urls)
            {
                if (!Uri.TryCreate(url.Replace("://*", "://localhost").Replace("://+", "://localhost"), UriKind.Absolute, out var uri)
                    || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                {
                    Output.WriteErrorLine($"The server URL '{url}' is not a valid http or https URL.");
                    continue;
                }
                try
                {
                    using var response = await client.GetAsync(uri, cancel).ConfigureAwait(false);
                    Output.WriteLine($"Server URL {url} answered with {(int)response.StatusCode} {response.ReasonPhrase}.");
                }
                catch (Exception ex) when (ex is HttpRequestException || (ex is TaskCanceledException && !cancel.IsCancellationRequested))
                {
                    Output.WriteErrorLine($"Server URL {url} did not answer: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Checks that the message queue the settings name accepts a connection; false (after an error line) when it does not or the connection is turned off.
        /// </summary>
        protected async Task<bool> TestMessageQueueConnectionAsync(CancellationToken cancel)
        {
            var settings = Services.GetRequiredService<IRmtApplicationSettings>();
            if (!settings.MessageQueue.Connect)
            {
                Output.WriteErrorLine("The message queue connection is turned off.");
                return false;
            }
            var tester = Services.GetService<IMessageQueueConnectionTester>() ?? new MessageQueueConnectionTester(FileSystem, LoggerFactory);
            if (!await tester.TestConnectionAsync(settings.MessageQueue, cancel).ConfigureAwait(false))
            {
                Output.WriteErrorLine("Could not connect to the message queue.");
                return false;
            }
            Output.WriteLine("Connected to the message queue.");
            return true;
        }

        /// <summary>
        /// Asks the central server for the system status, writes it and hands the environments to <see cref="HandleEnvironmentStatusResult"/>.
        /// </summary>
        protected async Task TestPowerToolsSystemStatus(CancellationToken cancel)
        {
            PowerToolsServerStatusInfo status;
            try
            {
                status = await Services.GetRequiredService<IMessageQueueClient>()
                    .GetResponseAsync<PowerToolsServerStatusRequest, PowerToolsServerStatusInfo>(new PowerToolsServerStatusRequest(), SYSTEM_STATUS_RESPONSE_TIMEOUT, cancel)
                    .ConfigureAwait(false);
            }
            catch (Exception ex) when (!cancel.IsCancellationRequested)
            {
                Output.WriteErrorLine("The RMT Server did not answer the status request.", ex);
                return;
            }
            status ??= PowerToolsServerStatusInfo.Unknown;
            var line = $"RMT Server status: {status.Status}, run mode: {status.RunMode}";
            if (status.Status == PowerToolsServerStatus.Running)
            {
                Output.WriteLine(line);
            }
            else
            {
                Output.WriteErrorLine(line);
            }
            HandleEnvironmentStatusResult(status.Environments);
        }

        /// <summary>
        /// Writes the status of each environment.
        /// </summary>
        protected virtual void HandleEnvironmentStatusResult(IEnumerable<PowerToolsServerEnvironmentStatusInfo> collection)
        {
            foreach (var environment in collection ?? Enumerable.Empty<PowerToolsServerEnvironmentStatusInfo>())
            {
                var line = $"Environment of agents {string.Join(", ", environment.AgentKeys ?? new List<Guid>())}: {environment.Status}";
                if (environment.Status == PowerToolsServerEnvironmentStatus.Error)
                {
                    Output.WriteErrorLine(line);
                }
                else
                {
                    Output.WriteLine(line);
                }
            }
        }

        private void WriteCheckFailure(bool isError, string message)
        {
            if (isError)
            {
                Output.WriteErrorLine(message);
            }
            else
            {
                Output.WriteWarningLine(message);
            }
        }

        /// <summary>
        /// Reads the systemd load and active state of the unit; null when systemctl cannot tell.
        /// </summary>
        private ServiceTestResult TestLinuxService(string name, CancellationToken cancel)
        {
            var result = new ExternalCommandRunner(Logger).RunCommand("systemctl", $"show -p LoadState -p ActiveState {name}", SERVICE_QUERY_TIMEOUT, cancel: cancel);
            if (!result.Successful)
            {
                return null;
            }
            var states = (result.Output ?? string.Empty).Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .Select(line => line.Split('=', 2))
                .Where(pair => pair.Length == 2)
                .ToDictionary(pair => pair[0], pair => pair[1]);
            return new ServiceTestResult(
                states.TryGetValue("LoadState", out var load) && load != "not-found",
                states.TryGetValue("ActiveState", out var active) && active == "active");
        }
    }
}
