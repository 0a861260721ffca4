using System;
using System.IO.Abstractions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Service;

namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// <c>service-setup</c>: sets the account the Windows host service runs as (<c>--username</c>/<c>--password</c>, or one of
    /// <c>--localservice</c>, <c>--localsystem</c>, <c>--networkservice</c>, <c>--virtualaccount</c>; else <see cref="DefaultUserType"/>).
    /// </summary>
    public abstract class BaseServiceSetupCommand : BaseCommand
    {
        private string _username;
        private string _password;
        private WindowsServiceUserType? _userType;

        protected BaseServiceSetupCommand(IServiceProvider services, IRmtApplicationEnvironment appEnvironment, IFileSystem fileSystem, ICommandInput input,
            ILoggerFactory loggerFactory, IMetricsLogger metricsLogger, ICommandOutputWriter output = null)
            : base(services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger, output)
        {
            Options.Add("username=", "Local or domain user the service runs as", u => _username = u);
            Options.Add("password=", "Password of the user", p => _password = p);
            Options.Add("localservice", "Run the service as Local Service", _ => _userType = WindowsServiceUserType.LocalService);
            Options.Add("localsystem", "Run the service as Local System", _ => _userType = WindowsServiceUserType.LocalSystem);
            Options.Add("networkservice", "Run the service as Network Service", _ => _userType = WindowsServiceUserType.NetworkService);
            Options.Add("virtualaccount", "Run the service as its virtual service account", _ => _userType = WindowsServiceUserType.VirtualAccount);
        }

        public override string CommandName { get; } = "service-setup";

        public override string CommandShortDesc { get; } = "Sets the account the service runs as";

        public override string CommandLongSummary { get; } = "Sets the Windows account the service runs as.";

        public override bool RequiresDatabaseAccess { get; }

        public abstract WindowsServiceUserType DefaultUserType { get; }

        /// <summary>
        /// The account type the options chose.
        /// </summary>
        protected WindowsServiceUserType UserType =>
            _userType ?? (_username != null ? WindowsServiceUserType.LocalUser : DefaultUserType);

        protected string LinkToWebHelpDocuments => HelpUrl.BASE_URL;

        /// <summary>
        /// False (after writing why) when the service cannot run as <see cref="UserType"/>.
        /// </summary>
        protected virtual bool IsUserTypeValid() => true;

        public override Task ExecuteAsync(CancellationToken cancel)
        {
            if (!IsUserTypeValid())
            {
                return Task.CompletedTask;
            }
            if (UserType == WindowsServiceUserType.LocalUser && string.IsNullOrEmpty(_username))
            {
                Output.WriteErrorLine("--username (and --password) are required to run the service as a user.");
                return Task.CompletedTask;
            }
            if (!OperatingSystem.IsWindows())
            {
                Output.WriteErrorLine("The service account can be set only on Windows.");
                return Task.CompletedTask;
            }

            using var scope = Services.CreateScope();
            var service = scope.ServiceProvider.GetRequiredService<IServiceDescriptionFactory>().GetWindowsHostService();
            var serviceManager = service.ServiceManager;
            if (serviceManager == null)
            {
                Output.WriteErrorLine("This application cannot manage its Windows service.");
                return Task.CompletedTask;
            }
            var user = new WindowsServiceUser(UserType, service.Name, _username, _password);
            if (serviceManager.Install(service, user, false, cancel, Output))
            {
                Output.WriteLine($"The {service.DisplayName} service now runs as {user.FileSystemUsername}. Restart it to apply the change.");
            }
            else
            {
                Output.WriteErrorLine($"Could not set the account of the {service.DisplayName} service.");
            }
            return Task.CompletedTask;
        }
    }
}
