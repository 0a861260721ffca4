using Microsoft.Extensions.Configuration;
using System.Runtime.InteropServices;

namespace Seldavex.PowerTools.Configuration;

/// <summary>
/// The default-implemented members below derive every bundled database and queue path from the four
/// root directories, so only those roots need supplying.
/// </summary>
public interface IPowerToolsStartupConfiguration
{
    /// <summary>
    /// Part of the database data directory name, so changing it points at a different data
    /// directory, for example "postgresql13".
    /// </summary>
    public const string PostgreSqlMajorVersion = "13";

    /// <summary>
    /// Gets the unique ID that will be generated for this process when it starts up and will remain the same for its lifetime.
    /// </summary>
    Guid UniqueProcessId { get; }

    /// <summary>
    /// Gets the configuration directory path. All certificates and JSON configuration files are stored here.
    /// </summary>
    string ConfigurationDirectory { get; }

    /// <summary>
    /// Gets the log directory path.
    /// </summary>
    string LogDirectory { get; }

    /// <summary>
    /// Gets the data directory path.
    /// </summary>
    string DataDirectory { get; }

    /// <summary>
    /// Root path for all binaries for required components, for role specific apps.
    /// </summary>
    /// <remarks>
    /// One subdirectory for each component (<see cref="PrerequisitesComponentNames"/>).
    /// Note that RabbitMQ subdirectory will contain two subdirectories <c>v.../plugins</c> and <c>v.../sbin</c>
    /// </remarks>
    string PrerequisitesDirectory { get; }

    /// <summary>
    /// Root path for all binaries for plugins.
    /// </summary>
    /// <remarks>
    /// One subdirectory for each plugin, contains plugin binaries.
    /// </remarks>
    string PluginDirectory { get; }

    /// <summary>
    /// Gets the command line arguments.
    /// </summary>
    string[] ApplicationCommandLineArguments { get; }

    /// <summary>
    /// Gets the debug run mode. Set <c>PowerToolsServerDebugRunMode</c> environment variable to one of <c>Master</c>, <c>Worker</c> or <c>Both</c> to debug state transitions faster.
    /// </summary>
    PowerToolsServerRunMode? DebugRunMode { get; }

    /// <summary>
    /// Gets the debug master background status. Set <c>ptDebugMasterBackgroundStatus</c> environment variable to one of
    /// <see cref="MasterBackgroundStatus.Disabled"/> or <see cref="MasterBackgroundStatus.Enabled"/>
    /// to debug state transitions faster.
    /// </summary>
    MasterBackgroundStatus? DebugMasterBackgroundStatus { get; }

    /// <summary>
    /// Access to unprocessed configuration data.
    /// </summary>
    IConfiguration Untyped { get; }

    /// <summary>
    /// Verify the configuration directory is accessible.
    /// </summary>
    /// <param name="throwExceptions">Flag indicating whether or not to throw an exceptions if the check fails.</param>
    /// <returns>True is the configuration directory is accessible, false if not.</returns>
    bool VerifyConfigurationDirectoryAccess(bool throwExceptions);

    /// <summary>
    /// Gets the PostgreSql log directory.
    /// </summary>
    public string PostgreSqlLogDirectory => Path.Combine(LogDirectory, "pgsql");

    /// <summary>
    /// Gets the PostgreSql data directory.
    /// </summary>
    public string PostgreSqlDataDirectory => Path.Combine(DataDirectory, $"postgresql{PostgreSqlMajorVersion}");

    /// <summary>
    /// Gets the PostgreSql certificates directory path.
    /// </summary>
    public string PostgreSqlCertificatesDirectory => Path.Combine(PostgreSqlDataDirectory, "certificates");

    /// <summary>
    /// Gets the RabbitMQ log directory.
    /// </summary>
    public string RabbitMQLogDirectory => Path.Combine(LogDirectory, "rabbitmq");

    /// <summary>
    /// Gets the RabbitMQ data directory.
    /// </summary>
    public string RabbitMQDataDirectory => Path.Combine(DataDirectory, "rabbitmq");

    /// <summary>
    /// Gets the RabbitMQ certificates directory path.
    /// </summary>
    public string RabbitMQCertificatesDirectory => Path.Combine(RabbitMQDataDirectory, "certificates");

    /// <summary>
    /// Gets directory for openssl data files.
    /// </summary>
    public string OpenSslDataDirectory => Path.Combine(DataDirectory, RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "openssl" : "ssl");

    /// <summary>
    /// Gets the RabbitMQ application directory.
    /// </summary>
    public string RabbitMQApplicationDirectory => Path.Combine(PrerequisitesDirectory, "rabbitmq");

    /// <summary>
    /// Gets the RabbitMQ client certificates directory.
    /// </summary>
    public string RabbitMQClientCertificatesDirectory => Path.Combine(ConfigurationDirectory, "certificates", "rabbitmq");

    /// <summary>
    /// Gets the Erlang application directory.
    /// </summary>
    public string ErlangApplicationDirectory => Path.Combine(PrerequisitesDirectory, "erlang");

    /// <summary>
    /// Gets the OpenSSL application directory.
    /// </summary>
    public string OpenSslApplicationDirectory => Path.Combine(PrerequisitesDirectory, RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "openssl" : "ssl");

    /// <summary>
    /// Gets path to OpenSSL configuration file, openssl.cnf
    /// </summary>
    public string OpenSslConfigFilePath => Path.Combine(OpenSslDataDirectory, "openssl.cnf");
}
