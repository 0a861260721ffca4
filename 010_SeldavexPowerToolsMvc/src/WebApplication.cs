using System;
using System.IO;

using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Server;
using Seldavex.PowerTools.Server.Common.Diagnostics.Logging;

namespace Seldavex.PowerTools.Mvc
{
    /// <summary>
    /// A base class for an ASP.NET Core <see cref="WebHost"/> application.
    /// </summary>
    /// <typeparam name="TStartup">
    /// The web host startup class.
    /// </typeparam>
    public abstract class WebApplication<TStartup>
        where TStartup : class
    {
        /// <summary>
        /// Web logs go to this subdirectory of the configured log directory.
        /// </summary>
        private const string LOG_SUB_DIR = @"web";

        /// <summary>
        /// The PowerTools main startup configuration.
        /// </summary>
        private static readonly IPowerToolsStartupConfiguration _startupConfig;

        private ILogger _appLogger;

        /// <summary>
        /// An <see cref="IBootstrapLog"/> instance used for early application startup logging.
        /// </summary>
        public static IBootstrapLog BootstrapLog { get; }

        /// <summary>
        /// Initializes static properties used prior to and during application startup.
        /// Due to the <c>static</c> constructor the <c>Main()</c> method will not be jitted
        /// until <see cref="WebApplication{Startup}.Run"/> is called by derived classes.
        /// </summary>
        static WebApplication()
        {
            _startupConfig = PowerToolsStartupConfiguration.Get();
            BootstrapLog = new BootstrapLog(
                Path.Combine(_startupConfig.LogDirectory, LOG_SUB_DIR));
        }

        private ILogger BootstrappableLog
        {
            // Until Run has built the host, logging falls back to the bootstrap log, so early
            // startup failures are still written.
            get { return _appLogger ?? BootstrapLog; }
        }

        /// <summary>
        /// Runs the HTTP Web Host.
        /// </summary>
        public void Run()
        {
            try
            {
                var build = Host
                    .CreateDefaultBuilder(_startupConfig.ApplicationCommandLineArguments)
                    .ConfigureWebHostDefaults(
                        c => c.UseStartup<TStartup>().UseKestrel())
                    .Build();

                // Assigned only after Build succeeds; failures during building are logged through
                // the bootstrap log.
                _appLogger = new BootstrappableLogger<WebApplication<TStartup>>(
                    BootstrapLog, build.Services);

                build.Run();
            }
            catch (Exception ex)
            {
                // Any host failure, while building or running, is logged as critical and ends the
                // process with exit code 1.
                BootstrappableLog.LogCritical(
                    PTEventId.WebHostError, ex, "Error occurred in web host.");
                Environment.Exit(1);
            }
        }
    }
}
