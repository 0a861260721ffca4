using System.Linq;
using Microsoft.AspNetCore.Hosting;

namespace Seldavex.PowerTools.Configuration;

/// <summary>
/// A static class for getting values related to the hosting environment.
/// </summary>
public static class HostingEnvironmentHelper
{
    /// <summary>
    /// Environment variable to disable single instance check.
    /// </summary>
    public const string PTS_DISABLE_SINGLE_INSTANCE_CHECK = "PTS_DISABLE_SINGLE_INSTANCE_CHECK";

    /// <summary>
    /// Environment variable that marks the current server instance was installed as an admin
    /// </summary>
    public const string PTS_ADMIN_MODE_ENV_VAR_NAME = "PTS_ADMIN_MODE";

    /// <summary>
    /// Environment variable to force console logging in case you don't want to use the verbose flag for some reason.
    /// </summary>
    public const string PTS_ENABLE_CONSOLE_LOGGING = "PTS_ENABLE_CONSOLE_LOGGING";

    /// <summary>
    /// The command line argument.
    /// </summary>
    public const string PTS_VERBOSE_ARGUMENT = "--verbose";

    /// <summary>
    /// The unit test environment string
    /// </summary>
    public const string UNIT_TEST_ENVIRONMENT = "UnitTesting"; // Must be all letters (no underscores or spaces)

    /// <summary>
    /// Environment variable if parent process ID is passed in 
    /// </summary>
    public const string PT_PARENT_PID_ENV = "ptParentPid";

    /// <summary>
    /// Environment variable to insert seed data
    /// </summary>
    public const string PTS_INSERT_SEED_DATA = "ptInsertSeedData";

    /// <summary>
    /// Environment variable for explicitly setting the instance ID
    /// </summary>
    public const string PTS_INSTANCE_ID = "ptInstanceId";

    /// <summary>
    /// Return the current entry executable.
    /// </summary>
    public static RmtEntryExecutable CurrentRmtEntryExecutable { get; set; }

    /// <summary>
    /// Return the current application instance.
    /// </summary>
    public static RmtApplication CurrentRmtApplication => CurrentRmtEntryExecutable.ToRmtApplication();

    /// <summary>
    /// Determine if single instance check is to be disabled.
    /// </summary>
    /// <returns>True if disabled, false if not.</returns>
    public static bool DisableSingleInstanceCheck()
    {
        // Unset or unrecognised values count as false, so the check stays on unless the variable
        // holds a true-like value such as "1" or "yes".
        return ParseBooleanFromEnvironmentVariable(System.Environment.GetEnvironmentVariable(PTS_DISABLE_SINGLE_INSTANCE_CHECK));
    }

    /// <summary>
    /// Check the command-line arguments for the verbose flag and if set, then set the environment variable to enable console logging.
    /// </summary>
    /// <param name="args">The command-line arguments</param>
    public static void ProcessVerboseFlag(string[] args)
    {
        // A null or empty argument list leaves the console logging variable untouched.
        if (args == null || args.Length == 0)
        {
            return;
        }

        // The match is case-insensitive and exact, so "--VERBOSE" counts but "--verbose=1" does
        // not.
        if (args.Any(arg => string.Equals(arg, PTS_VERBOSE_ARGUMENT, System.StringComparison.OrdinalIgnoreCase)))
        {
            // Only ever sets the variable to "1"; it never clears a value set from outside, so
            // IsConsoleLoggingEnabled reads this within the same process.
            System.Environment.SetEnvironmentVariable(PTS_ENABLE_CONSOLE_LOGGING, "1");
        }
    }

    /// <summary>
    /// Is OpenTelemetry Metrics Collected Via Environment Variable
    /// </summary>
    /// <returns>true if it is collected</returns>
    public static bool IsOtelMetricsEnabledViaEnvironmentVariable()
    {
        // The variable name is the configuration key prefixed with "ptConfig:", so the flag is
        // read straight from the environment before any configuration is bound.
        return ParseBooleanFromEnvironmentVariable(System.Environment.GetEnvironmentVariable($"ptConfig:{OtelMetricsConfiguration.Settings.Enabled.Key}"));
    }

    /// <summary>
    /// Is New Relic Metrics Collected Via Environment Variable
    /// </summary>
    /// <returns>true if it is collected</returns>
    public static bool IsNewRelicMetricsEnabledViaEnvironmentVariable()
    {
        return ParseBooleanFromEnvironmentVariable(System.Environment.GetEnvironmentVariable($"ptConfig:{NewRelicMetricsConfiguration.Settings.Enabled.Key}"));
    }

    /// <summary>
    /// Is New Relic Log Forwarding Enabled Via Environment Variable
    /// </summary>
    /// <returns>true if it is enabled</returns>
    public static bool IsNewRelicLogForwardingEnabledViaEnvironmentVariable()
    {
        return ParseBooleanFromEnvironmentVariable(System.Environment.GetEnvironmentVariable($"ptConfig:{NewRelicMetricsConfiguration.Settings.LogForwardingEnabled.Key}"));
    }

    /// <summary>
    /// Get the parent process ID that is passed into the process via an environment variable.
    /// </summary>
    /// <returns>Parent process ID</returns>
    public static int? GetParentProcessId()
    {
        // Zero, negative and non-numeric values are all treated as absent, so callers get null
        // rather than an invalid process ID.
        if (int.TryParse(System.Environment.GetEnvironmentVariable(PT_PARENT_PID_ENV), out var pid) && pid > 0)
        {
            return pid;
        }

        return null;
    }

    /// <summary>
    /// Check if the current environment is a unit testing environment.
    /// </summary>
    /// <exception cref="System.ArgumentNullException"></exception>
    /// <param name="env">The <c>IWebHostEnvironment</c></param>
    /// <returns>True if yes, false if no.</returns>
    public static bool IsUnitTestEnvironment(this IWebHostEnvironment env) => 
        env == null ? throw new System.ArgumentNullException(nameof(env)) : 
            string.Equals(env.EnvironmentName, UNIT_TEST_ENVIRONMENT, System.StringComparison.OrdinalIgnoreCase);
    /// <summary>
    /// Check if the current environment is a unit testing environment.
    /// </summary>
    /// <returns>True if yes, false if no.</returns>
    public static bool IsUnitTestEnvironment() =>
        UNIT_TEST_ENVIRONMENT.Equals(
            System.Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT"), 
            System.StringComparison.OrdinalIgnoreCase);
    
    /// <summary>
    /// Determine if Power Tools Server is running in admin mode.
    /// </summary>
    /// <returns>True if yes, false if not.</returns>
    public static bool IsInPtsAdminMode()
    {
        return ParseBooleanFromEnvironmentVariable(System.Environment.GetEnvironmentVariable(PTS_ADMIN_MODE_ENV_VAR_NAME));
    }

    /// <summary>
    /// Determine if console-based logging is to be enabled. Normally, logging goes to a log file, but some debugging scenarios will explicitly set this flag.
    /// </summary>
    /// <returns>True if forcing console-based logging, false if not.</returns>
    public static bool IsConsoleLoggingEnabled()
    {
        return ParseBooleanFromEnvironmentVariable(System.Environment.GetEnvironmentVariable(PTS_ENABLE_CONSOLE_LOGGING));
    }

    /// <summary> 
    /// Flag indicating whether or not PTS or PTSAdminInstaller process should require the user to press any key before exiting.
    /// </summary>
    /// <returns>True to require a key press to end processes, otherwise, false to end the process without user input.</returns>
    public static bool RequireKeyPressToStartOrExitProcesses()
    {
        // If we're being called from CI/CD, the console is redirected, so there is no accessible OpenStandardInput stream. If we
        // try to simply skip reading the key stream, the process will just exit without waiting for the user to press any key.
        if (System.Console.IsInputRedirected)
        {
            // Redirected input always wins over the ptPressAnyKey variable.
            return false;
        }

        return ParseBooleanFromEnvironmentVariable(System.Environment.GetEnvironmentVariable("ptPressAnyKey"));
    }

    /// <summary>
    /// Flag indicating whether or not PTS or PTSAdminInstaller process should insert seed data, if present in the seed data directory
    /// </summary>
    /// <returns>True to insert seed data, otherwise, false.</returns>
    public static bool IsInsertSeedDataRequested()
    {
        return ParseBooleanFromEnvironmentVariable(System.Environment.GetEnvironmentVariable(PTS_INSERT_SEED_DATA));
    }

    /// <summary>
    /// Return whether the Power Tools is running in a container, typically within a Linux environment.
    /// https://learn.microsoft.com/en-us/dotnet/core/docker/build-container?tabs=linux#troubleshoot-containers-in-visual-studio
    /// </summary>
    /// <returns>True if it is, false if not.</returns>
    public static bool RunningInContainer()
    {
        return ParseBooleanFromEnvironmentVariable(System.Environment.GetEnvironmentVariable("DOTNET_RUNNING_IN_CONTAINER"));
    }

    /// <summary>
    /// Flag indicating whether or not PTS should skip dependenct installation (PostgreSQL and Erlang) and services
    /// </summary>
    /// <returns>True to skip, false otherwise</returns>
    /// <remarks>This is intended for CI/CD scenarios when those dependenices are already installed</remarks>
    public static bool SkipDependencyInstallation()
    {
        return ParseBooleanFromEnvironmentVariable(System.Environment.GetEnvironmentVariable("PTS_SKIP_DEPENDENCY_INSTALLATION"));
    }

    public static bool IsRunningAsWindowsAdmin()
    {
        // The short-circuit keeps the Windows-only principal calls from running on other
        // platforms, where the result is always false.
        return System.OperatingSystem.IsWindows() && new System.Security.Principal.WindowsPrincipal(
            System.Security.Principal.WindowsIdentity.GetCurrent()).IsInRole(
            System.Security.Principal.WindowsBuiltInRole.Administrator);
    }

    public static string GetInstanceId()
    {
        // Returns null when the variable is unset.
        return System.Environment.GetEnvironmentVariable(PTS_INSTANCE_ID);
    }

    public static void SetInstanceId(string instanceId)
    {
        // Sets the variable for this process only; passing null removes it.
        System.Environment.SetEnvironmentVariable(PTS_INSTANCE_ID, instanceId);
    }

    /// <summary>
    /// Accepts 1/yes/true/y/t and 0/no/false/n/f, ignoring case and surrounding whitespace; null or
    /// anything else returns defaultValue.
    /// </summary>
    private static bool ParseBooleanFromEnvironmentVariable(string value, bool defaultValue = false)
    {
        if (value == null)
        {
            return defaultValue;
        }

        var s = System.StringComparer.OrdinalIgnoreCase;
        // Trimming lets values such as " true " from scripts still match.
        value = value.Trim();
        if (s.Equals("1", value) || s.Equals("yes", value) || s.Equals("true", value) || s.Equals("y", value) || s.Equals("t", value))
        {
            return true;
        }

        if (s.Equals("0", value) || s.Equals("no", value) || s.Equals("false", value) || s.Equals("n", value) || s.Equals("f", value))
        {
            return false;
        }

        return defaultValue;
    }
}
