using System;
using System.IO.Abstractions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.Diagnostics;

namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// <c>setup</c>: sets the URLs the service's web server listens on (<c>--url</c>; with none set yet and a <see cref="DefaultHttpsPort"/>,
    /// HTTPS on that port) and whether HTTPS is enforced (<c>--enforce-https=true|false</c>, else the current or <see cref="DefaultEnforceHttps"/>),
    /// lets the subclass set more (<see cref="PersistExtraConfigOptions"/>), saves the settings and runs <see cref="PostSetupAsync"/>.
    /// </summary>
    public abstract class BaseSetupCommand<T> : BaseCommand where T : class, IRmtApplicationSettings
    {
        private string _url;
        private bool? _enforceHttps;

        protected BaseSetupCommand(IServiceProvider services, IRmtApplicationEnvironment appEnvironment, IFileSystem fileSystem, ICommandInput input,
            ILoggerFactory loggerFactory, IMetricsLogger metricsLogger, ICommandOutputWriter output = null)
            : base(services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger, output)
        {
            Options.Add("url=", "URL(s) the web server listens on, separated by semicolons", u => _url = u);
            Options.Add<bool>("enforce-https=", "true to redirect HTTP requests to HTTPS, false to allow HTTP", e => _enforceHttps = e);
        }

        public override string CommandName { get; } = "setup";

        public override string CommandShortDesc { get; } = "Sets up the service";

        public override string CommandLongSummary { get; } = "Sets the web server URL and HTTPS settings of the service.";

        public override bool RequiresDatabaseAccess { get; }

        public override bool RequiresConfigurationDirectoryAccess { get; } = true;

        /// <summary>
        /// The settings being set up; available from <see cref="ExecuteAsync"/> on.
        /// </summary>
        protected T Config { get; private set; }

        protected abstract string ServiceName { get; }

        protected abstract ushort? DefaultHttpsPort { get; }

        protected abstract bool DefaultEnforceHttps { get; }

        /// <summary>
        /// Sets the subclass's own settings on <see cref="Config"/> before it is saved.
        /// </summary>
        protected virtual void PersistExtraConfigOptions()
        {
        }

        protected virtual Task PostSetupAsync(CancellationToken cancel) => Task.CompletedTask;

        public override async Task ExecuteAsync(CancellationToken cancel)
        {
            Config = Services.GetRequiredService<T>();

            if (!string.IsNullOrWhiteSpace(_url))
            {
                Config.ServerUrl = _url;
            }
            else if (string.IsNullOrWhiteSpace(Config.ServerUrl) && DefaultHttpsPort != null)
            {
                Config.ServerUrl = $"https://*:{DefaultHttpsPort}";
            }
            Config.Https.Enforce = _enforceHttps ?? Config.Https.Enforce ?? DefaultEnforceHttps;
            PersistExtraConfigOptions();

            await ((RootSettingValueContainer)(object)Config).SaveAsync(cancel).ConfigureAwait(false);
            Output.WriteLine($"Settings of the {ServiceName} service saved.");
            await PostSetupAsync(cancel).ConfigureAwait(false);
        }
    }
}
