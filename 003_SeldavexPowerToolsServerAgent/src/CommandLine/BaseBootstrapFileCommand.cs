using System;
using System.IO.Abstractions;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Server.Agent;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.Service;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Messaging.Agent.Registration;
using Seldavex.PowerTools.Server.Common.Service;

namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// A command that works from a bootstrap file the master hands out (<c>--bootstrap-file</c>) and signs in to the master with
    /// <c>--username</c>/<c>--password</c>. A failed or faulted run writes <see cref="ErrorMessage"/>.
    /// </summary>
    public abstract class BaseBootstrapFileCommand : BaseCommand
    {
        private string _bootstrapFilePath;
        private string _masterUsername;
        private string _masterPassword;

        protected BaseBootstrapFileCommand(IServiceProvider services, IRmtApplicationEnvironment appEnvironment, IFileSystem fileSystem, ICommandInput input,
            ILoggerFactory loggerFactory, IMetricsLogger metricsLogger, ICommandOutputWriter output = null)
            : base(services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger, output)
        {
            Options.Add("bootstrap-file=", "Path of the bootstrap file downloaded from the RMT Server", f => _bootstrapFilePath = f);
            Options.Add("username=", "User name of an RMT Server administrator", u => _masterUsername = u);
            Options.Add("password=", "Password of the RMT Server administrator", p => _masterPassword = p);
        }

        protected abstract string ErrorMessage { get; }

        protected abstract EventId ErrorEventId { get; }

        /// <summary>
        /// The name of the service this command works on.
        /// </summary>
        protected string ApplicationName => ServiceDescriptionFactory.ServiceDescriptions.First(d => d.Name == PowerToolsServiceNames.AGENT_SERVICE).DisplayName;

        /// <summary>
        /// Does the command's work with the master credentials and the read bootstrap file; false when it failed.
        /// </summary>
        protected abstract Task<bool> ExecuteAsync(string masterUsername, string masterPassword, AgentBootstrapFile bootstrapFile, CancellationToken cancel);

        public override async Task ExecuteAsync(CancellationToken cancel)
        {
            if (string.IsNullOrWhiteSpace(_bootstrapFilePath) || string.IsNullOrEmpty(_masterUsername) || _masterPassword == null)
            {
                Output.WriteErrorLine("--bootstrap-file, --username and --password are required.");
                return;
            }
            if (!FileSystem.File.Exists(_bootstrapFilePath))
            {
                Output.WriteErrorLine($"Bootstrap file not found: {_bootstrapFilePath}");
                return;
            }

            try
            {
                var bootstrapFile = JsonConvert.DeserializeObject<AgentBootstrapFile>(await FileSystem.File.ReadAllTextAsync(_bootstrapFilePath, cancel));
                if (bootstrapFile == null || string.IsNullOrWhiteSpace(bootstrapFile.MasterUrl) || string.IsNullOrWhiteSpace(bootstrapFile.MessageQueueBootstrapToken))
                {
                    Output.WriteErrorLine($"The bootstrap file {_bootstrapFilePath} has no RMT Server URL or token.");
                    return;
                }
                if (!await ExecuteAsync(_masterUsername, _masterPassword, bootstrapFile, cancel))
                {
                    Output.WriteErrorLine(ErrorMessage);
                }
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                Logger.LogError(ErrorEventId, ex, ErrorMessage);
                Output.WriteErrorLine(ErrorMessage, ex);
            }
        }

        /// <summary>
        /// Signs in to the master of the bootstrap file, has it validate the file's token and saves the message queue connection
        /// it answers with (and the master URL) in the agent's settings.
        /// </summary>
        /// <returns>The agent's message queue settings and true; null and false (after writing why) when the master refused.</returns>
        protected async Task<(MessageQueueClientConfiguration?, bool)> SetupMessageQueueAsync(string masterUsername, string masterPassword,
            AgentBootstrapFile bootstrapFile, CancellationToken cancel)
        {
            var setupSettings = Services.GetRequiredService<ISetupSettings>();
            var masterUri = new Uri(bootstrapFile.MasterUrl.TrimEnd('/') + "/");
            var api = Services.GetRequiredService<IMasterRegistrationApiFactory>().Create(masterUri, setupSettings.MasterCertificateThumbprint);

            using (var login = await api.Login(masterUsername, masterPassword))
            {
                if (!login.IsSuccessStatusCode)
                {
                    Output.WriteErrorLine($"Could not sign in to the RMT Server at {masterUri}: {(int)login.StatusCode} {login.ReasonPhrase}");
                    return (null, false);
                }
            }

            MessageQueueConnection connection;
            using (var response = await api.ValidateBootstrapToken(bootstrapFile.MessageQueueBootstrapToken, bootstrapFile.EnvironmentId, cancel))
            {
                if (!response.IsSuccessStatusCode)
                {
                    Output.WriteErrorLine(response.StatusCode == HttpStatusCode.NotFound || response.StatusCode == HttpStatusCode.BadRequest
                        ? "The bootstrap file's token is not valid (expired, or for another environment). Download a new bootstrap file."
                        : $"The RMT Server refused the bootstrap token: {(int)response.StatusCode} {response.ReasonPhrase}");
                    return (null, false);
                }
                connection = JsonConvert.DeserializeObject<MessageQueueConnection>(await response.Content.ReadAsStringAsync(cancel));
            }
            if (string.IsNullOrWhiteSpace(connection?.Server) || string.IsNullOrWhiteSpace(connection.Username))
            {
                Output.WriteErrorLine("The RMT Server answered with no message queue connection.");
                return (null, false);
            }

            var dataProtection = Services.GetRequiredService<IDataProtection>();
            var mq = setupSettings.MessageQueue;
            mq.Server = connection.Server;
            mq.Port = connection.Port ?? MessageQueueClientConfiguration.DEFAULT_PORT;
            mq.VirtualHost = connection.VirtualHost ?? MessageQueueClientConfiguration.DEFAULT_VIRTUAL_HOST;
            mq.Username = connection.Username;
            mq.Password = string.IsNullOrEmpty(connection.Password) ? null : ProtectedString.FromDecrypted(connection.Password, dataProtection);
            mq.EnableTls = connection.EnableTls;
            mq.CertificateHostName = connection.CertificateHostName;
            mq.ServerCertificateThumbprint = connection.ServerCertificateThumbprint;
            setupSettings.MasterUrl = bootstrapFile.MasterUrl;
            await setupSettings.SaveAsync(CancellationToken.None);

            return (setupSettings.MessageQueue, true);
        }

        /// <summary>
        /// Stops and starts the agent's service (systemd on Linux, the service controller on Windows); true when both succeeded.
        /// </summary>
        protected bool RunRmtRestart(CancellationToken cancel)
        {
            using var scope = Services.CreateScope();
            var factory = scope.ServiceProvider.GetRequiredService<IServiceDescriptionFactory>();
            if (OperatingSystem.IsWindows())
            {
                var controller = Services.GetService<IServiceController>();
                var name = factory.GetWindowsHostService().Name;
                return controller != null && controller.Stop(name, cancel, Output) && controller.Start(name, cancel, Output);
            }
            if (OperatingSystem.IsLinux())
            {
                var manager = Services.GetService<ILinuxServiceManager>() ?? new LinuxServiceManager(FileSystem, LoggerFactory.CreateLogger<LinuxServiceManager>());
                return factory.RunForMatchingLinuxServices(Array.Empty<string>(),
                    service => manager.Stop(service.Name, cancel, Output) && manager.Start(service.Name, cancel, Output));
            }
            Output.WriteErrorLine("The service can be restarted only on Windows and Linux.");
            return false;
        }

        /// <summary>
        /// The message queue connection the master answers a valid bootstrap token with.
        /// </summary>
        private class MessageQueueConnection
        {
            public string Server { get; set; }

            public int? Port { get; set; }

            public string VirtualHost { get; set; }

            public string Username { get; set; }

            public string Password { get; set; }

            public bool EnableTls { get; set; }

            public string CertificateHostName { get; set; }

            public string ServerCertificateThumbprint { get; set; }
        }
    }
}
