using System;
using System.IO;
using System.IO.Abstractions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using OpenTelemetry.Metrics;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Diagnostics.Logging;
using Seldavex.PowerTools.Server.Common.Service;
using Serilog;
using Serilog.Events;
using Serilog.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Common
{
    public static class IServiceCollectionExtensions
    {
        /// <summary>
        /// The data protection key, in the configuration directory; created on first use.
        /// </summary>
        public const string DATA_PROTECTION_KEY_FILE_NAME = "data-protection.key";

        /// <summary>
        /// Registers what every application of the product uses: its settings (<typeparamref name="TSettings"/>, also as
        /// <see cref="IRmtApplicationSettings"/>) stored in the settings file, data protection, the file system, clock, task
        /// helpers, metrics, and logging to daily files in the log directory's <paramref name="logSubdirectoryName"/> folder at
        /// the level <paramref name="getLogLevel"/> reads from the settings.
        /// </summary>
        public static IServiceCollection AddCommonServices<TSettings>(
            this IServiceCollection services,
            IPowerToolsStartupConfiguration startupConfig,
            string logSubdirectoryName,
            Func<IServiceProvider, LogLevel> getLogLevel,
            IBootstrapLog bootstrapLog)
            where TSettings : class, IRmtApplicationSettings
        {
            Guard.AgainstNull(services, nameof(services));
            Guard.AgainstNull(startupConfig, nameof(startupConfig));
            Guard.AgainstNull(getLogLevel, nameof(getLogLevel));

            var logDirectory = Path.Combine(startupConfig.LogDirectory, logSubdirectoryName);

            services.AddSingleton(startupConfig);
            services.AddSingleton(bootstrapLog);
            services.AddSingleton<IRmtApplicationEnvironment>(new RmtApplicationEnvironment(logDirectory));
            services.AddSingleton<IFileSystem, FileSystem>();
            services.AddSingleton<IClock>(Clock.Default);
            services.AddSingleton<ITaskDelayer, TaskDelayer>();
            services.AddSingleton<IImportunateTaskRunner, ImportunateTaskRunner>();
            services.AddSingleton<ITypeFactory, TypeFactory>();
            services.AddSingleton<ITransientErrorDetector, TransientErrorDetector>();
            services.AddSingleton<IExternalCommandRunner, ExternalCommandRunner>();
            services.AddSingleton<IMetricsLogger, MeterMetricsLogger>();
            // Exported over OTLP (OTEL_EXPORTER_OTLP_ENDPOINT, by default localhost) only when metrics are switched on at start.
            if (IsOtelMetricsEnabled(startupConfig, bootstrapLog))
            {
                services.AddOpenTelemetry().WithMetrics(metrics => metrics.AddMeter(MeterMetricsLogger.METER_NAME).AddOtlpExporter());
            }
            services.AddSingleton<IDataProtection>(_ =>
                AesDataProtection.LoadOrCreateKeyFile(Path.Combine(startupConfig.ConfigurationDirectory, DATA_PROTECTION_KEY_FILE_NAME)));
            services.AddSingleton<ISettingValueStore>(_ => new JsonFileSettingValueStore(startupConfig));
            services.AddSingleton<IBootstrappableLoggerFactory>(p => new BootstrappableLoggerFactory(bootstrapLog, p));
            services.AddSingleton<TSettings>();
            services.AddSingleton<IRmtApplicationSettings>(p => p.GetRequiredService<TSettings>());

            if (OperatingSystem.IsWindows())
            {
                services.AddSingleton<IWindowsServiceUserManager, WindowsServiceUserManager>();
                services.AddSingleton<IWindowsServiceControlCommandRunner, WindowsServiceControlCommandRunner>();
                services.AddSingleton<IWindowsDirectoryPermissioner, WindowsDirectoryPermissioner>();
                services.AddSingleton<IServiceController>(p => new WindowsServiceManager(
                    p.GetRequiredService<IFileSystem>(), p.GetRequiredService<IWindowsServiceUserManager>(), p.GetRequiredService<IWindowsServiceControlCommandRunner>(),
                    p.GetRequiredService<IWindowsDirectoryPermissioner>(), p.GetRequiredService<ILoggerFactory>().CreateLogger<WindowsServiceManager>()));
            }

            services.AddLogging(builder => builder.SetMinimumLevel(LogLevel.Trace));
            services.AddSingleton<ILoggerProvider>(p => new SerilogLoggerProvider(
                new LoggerConfiguration()
                    .MinimumLevel.Is(ToSerilogLevel(getLogLevel(p)))
                    .Enrich.FromLogContext()
                    .WriteTo.File(
                        Path.Combine(logDirectory, logSubdirectoryName + "-.log"),
                        rollingInterval: RollingInterval.Day,
                        retainedFileCountLimit: 31,
                        shared: true,
                        outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {SourceContext}: {Message:lj}{NewLine}{Exception}")
                    .CreateLogger(),
                dispose: true));
            services.AddSingleton<Microsoft.Extensions.Logging.ILogger>(p => p.GetRequiredService<ILoggerFactory>().CreateLogger(logSubdirectoryName));

            return services;
        }

        /// <summary>
        /// The <c>metrics:otel:enabled</c> setting, read from the settings file before the services exist, or its environment variable.
        /// </summary>
        private static bool IsOtelMetricsEnabled(IPowerToolsStartupConfiguration startupConfig, IBootstrapLog bootstrapLog)
        {
            if (HostingEnvironmentHelper.IsOtelMetricsEnabledViaEnvironmentVariable())
            {
                return true;
            }
            using var settings = new RootSettingValueContainer(new JsonFileSettingValueStore(startupConfig), new BootstrappableLoggerFactory(bootstrapLog, null));
            return new OtelMetricsConfiguration(settings).Enabled;
        }

        private static LogEventLevel ToSerilogLevel(LogLevel level) => level switch
        {
            LogLevel.Trace => LogEventLevel.Verbose,
            LogLevel.Debug => LogEventLevel.Debug,
            LogLevel.Information => LogEventLevel.Information,
            LogLevel.Warning => LogEventLevel.Warning,
            LogLevel.Error => LogEventLevel.Error,
            _ => LogEventLevel.Fatal,
        };
    }
}
