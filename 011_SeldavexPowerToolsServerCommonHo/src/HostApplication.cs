/*
 * Runs a PowerTools host process from start to finish. It first pins the working directory and
 * hooks unhandled exceptions, then loads the startup configuration and opens a bootstrap log. It
 * upgrades the JSON configuration and removes old log files if the upgrade came from an old
 * version. Only then does it build a generic host from the caller's services plus its own
 * registrations, and run it until shutdown. Until the host's logger exists, errors go to the
 * bootstrap log, which is shared through static fields. An escaped exception ends the process with
 * a fixed error exit code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Abstractions;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Diagnostics.Logging;
using Seldavex.PowerTools.Server.Common.Host.Commands;
using Seldavex.PowerTools.Server.Common.Host.Configuration;
using Seldavex.PowerTools.Server.Common.Host.Service;
using Seldavex.PowerTools.Server.Common.Service;

namespace Seldavex.PowerTools.Server.Common.Host
{
    public static class HostApplication<TSetupSettings> 
        where TSetupSettings : class, IRmtApplicationSettings
    {
        public const string LOG_SUBDIR = "host";

        public delegate void AddServices(IServiceCollection services, IPowerToolsStartupConfiguration startupConfig, IBootstrapLog bootstrapLog);

        /// <summary>
        /// Written before the host is built, so it is the only log target during configuration
        /// upgrade and host construction.
        /// </summary>
        private static IBootstrapLog _bootstrapLog;
        /// <summary>
        /// Stays null until the host has been built and its logger factory resolved.
        /// </summary>
        private static Microsoft.Extensions.Logging.ILogger _logger;

        /// <summary>
        /// Prefers the host logger but falls back to the bootstrap log, so failures before or
        /// during host construction are still recorded. Both can be null if startup configuration
        /// loading itself failed, hence the null-conditional calls at the use sites.
        /// </summary>
        private static Microsoft.Extensions.Logging.ILogger GetStartupSafeLogger() => _logger ?? _bootstrapLog; 

        public static async Task RunAsync<TCommandProcessor, TServiceRunner, TService>(string[] args, string appKeyGuid, AddServices addServices)
            where TCommandProcessor : class, IHostCommandProcessor
            where TServiceRunner : class, IHostedService 
            where TService : HostService<TSetupSettings>
        {
            try
            {
                // need to set the current directory at the start to ensure it has not been changed to anything unexpected
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                // Registered before anything else can fail, so crashes on other threads during
                // startup are logged too.
                AppDomain.CurrentDomain.UnhandledException += AppDomain_UnhandledException;
                var startupConfig = PowerToolsStartupConfiguration.Get();
                // Bootstrap logs go to the "host" subfolder of the configured log directory.
                _bootstrapLog = new BootstrapLog(Path.Combine(startupConfig.LogDirectory, LOG_SUBDIR));
                var configUpgradeFinder = new ConfigurationUpgradeFinder();
                // This hand-built upgrader runs before the host exists. The DI registration below
                // creates a separate instance for later use, sharing only the same finder.
                var configurationUpgrader = new JsonConfigurationUpgrader(startupConfig, configUpgradeFinder, NoopMetricsLogger.Instance, _bootstrapLog);
                var upgradeConfigResult = await configurationUpgrader.UpgradeAsync();
                
                // Needs the upgrade result, so it must run after UpgradeAsync.
                RunRmt2021_1UpgradeLogic(startupConfig.LogDirectory, upgradeConfigResult, _bootstrapLog);

                var host = CreateDefaultBuilder().UseConsoleLifetime()
                    .ConfigureServices((hostContext, services) =>
                    {
                        // Caller services are registered first. The registrations that follow are
                        // added after them for the same service types.
                        addServices(services, startupConfig, _bootstrapLog);

                        services.AddSingleton<IConfigurationUpgradeFinder>(configUpgradeFinder);
                        services.AddSingleton<IConfigurationUpgrader, JsonConfigurationUpgrader>();
                        // The guard is keyed by appKeyGuid, which ties single-instance checks to
                        // the calling application.
                        services.AddSingleton<ISingleInstanceAppGuard>(new SingleInstanceAppGuard(appKeyGuid));
                        services.AddSingleton<IHostCommandProcessor, TCommandProcessor>();
                        // The Linux service manager is only registered on Linux, so anything that
                        // depends on it must not be resolved on other platforms.
                        if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                        {
                            services.AddSingleton<ILinuxServiceManager, LinuxServiceManager>();
                        }
                        services.AddSingleton<TService>();
                        services.AddHostedService<TServiceRunner>();
                    }).Build();
                // From this point GetStartupSafeLogger returns the host logger instead of the
                // bootstrap log.
                _logger = host.Services.GetRequiredService<Microsoft.Extensions.Logging.ILoggerFactory>()?.CreateLogger(typeof(HostApplication<TSetupSettings>).FullName);

                // The meter provider is disposed only after RunAsync returns, so metrics cover the
                // whole host lifetime.
                using (var meterProvider = host.Services.GetOtelMeterProvider())
                {
                    await host.RunAsync();
                }
            }
            catch (OperationCanceledException)
            {
                
            }
            catch (Exception ex)
            {
                // Falls through to Exit so the process reports failure through its exit code
                // rather than returning normally.
                GetStartupSafeLogger()?.LogError(ex, "An unhandled exception occurred.");
                Environment.Exit(ExitCodes.ERROR); // Do not EVER change this value.
            }
        }

        /// <summary>
        /// Deletes logfiles from pre rmtadmin 2021.1 versions
        /// </summary>
        static void RunRmt2021_1UpgradeLogic(string logDir, ConfigurationUpgradeResult configUpgradeResult, IBootstrapLog log)
        {
            // Runs only when the configuration was upgraded from a version older than the
            // upgrader's minimum current version. Otherwise it does nothing.
            if (configUpgradeResult.OldVersion < JsonConfigurationUpgrader.MINIMUM_CURRENT_VERSION)
            {
                // Matches log files recursively under the log directory. The extension must be
                // .log or .json and the name must contain rmtadmin or ptsadmin, ignoring case. For
                // example, PtsAdmin.json is deleted and host.log is kept.
                var logExtensions = new HashSet<string>(new[] { ".log", ".json" }, StringComparer.OrdinalIgnoreCase);
                Parallel.ForEach(
                    Directory.EnumerateFiles(logDir, "*", SearchOption.AllDirectories)
                        .Select(x => new FileInfo(x))
                        .Where(x => logExtensions.Contains(x.Extension) && (x.Name.Contains("rmtadmin", StringComparison.OrdinalIgnoreCase) || x.Name.Contains("ptsadmin", StringComparison.OrdinalIgnoreCase))),
                    (file) =>
                    {
                        try
                        {
                            // Each file is deleted independently. A locked or missing file is
                            // logged and skipped without stopping the other deletions.
                            file.Delete();
                        }
                        catch (Exception ex)
                        {
                            log.LogInformation(ex, "Failed to delete pre-2021.1 rmtadmin log file {fileName}", file.FullName);
                        }
                    });
            }
        }

        private static IHostBuilder CreateDefaultBuilder() => new HostBuilder();

        private static void AppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                var ex = e.ExceptionObject as Exception;
                // The exception object may not be an Exception, in which case ex is null and only
                // the message is logged.
                GetStartupSafeLogger()?.LogCritical(ex, $"AppDomain unhandled exception. IsTerminating: {e.IsTerminating}");
            }
            catch
            {
                // Nothing.
            }
        }
    }
}
