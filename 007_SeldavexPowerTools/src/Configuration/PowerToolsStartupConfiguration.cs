using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Extensions.Configuration;

namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// Where the application keeps its configuration, logs, data, prerequisites and plugins.
	/// Read at start from, in rising order of precedence: <c>startup.json</c> beside the executable,
	/// <c>PTS_*</c> environment variables (for example <c>PTS_ConfigurationDirectory</c>) and the
	/// command line (for example <c>--RootDirectory=/srv/pt</c>). Directories not given lie under
	/// <c>RootDirectory</c>, which defaults to the machine's application data directory.
	/// </summary>
	public class PowerToolsStartupConfiguration : IPowerToolsStartupConfiguration
	{
		public const string FILE_NAME = "startup.json";

		private const string DEBUG_RUN_MODE_VARIABLE = "PowerToolsServerDebugRunMode";
		private const string DEBUG_MASTER_BACKGROUND_STATUS_VARIABLE = "ptDebugMasterBackgroundStatus";

		private static readonly Lazy<PowerToolsStartupConfiguration> _current =
			new Lazy<PowerToolsStartupConfiguration>(() => new PowerToolsStartupConfiguration(Environment.GetCommandLineArgs().Skip(1).ToArray()));

		/// <summary>
		/// The startup configuration of this process, read once on first use.
		/// </summary>
		public static IPowerToolsStartupConfiguration Get() => _current.Value;

		/// <summary>
		/// Reads the startup configuration for the given command line arguments.
		/// </summary>
		public PowerToolsStartupConfiguration(string[] args)
		{
			ApplicationCommandLineArguments = args ?? Array.Empty<string>();

			Untyped = new ConfigurationBuilder()
				.AddJsonFile(Path.Combine(AppContext.BaseDirectory, FILE_NAME), optional: true, reloadOnChange: false)
				.AddEnvironmentVariables(EnvironmentVariableConfig.VARIABLE_PREFIX)
				.AddCommandLine(ApplicationCommandLineArguments)
				.Build();

			var root = GetDirectory("RootDirectory", GetDefaultRootDirectory());
			ConfigurationDirectory = GetDirectory(nameof(ConfigurationDirectory), Path.Combine(root, "config"));
			LogDirectory = GetDirectory(nameof(LogDirectory), Path.Combine(root, "logs"));
			DataDirectory = GetDirectory(nameof(DataDirectory), Path.Combine(root, "data"));
			PrerequisitesDirectory = GetDirectory(nameof(PrerequisitesDirectory), Path.Combine(AppContext.BaseDirectory, "prerequisites"));
			PluginDirectory = GetDirectory(nameof(PluginDirectory), Path.Combine(AppContext.BaseDirectory, "plugins"));

			DebugRunMode = ParseEnumVariable<PowerToolsServerRunMode>(DEBUG_RUN_MODE_VARIABLE);
			DebugMasterBackgroundStatus = ParseEnumVariable<MasterBackgroundStatus>(DEBUG_MASTER_BACKGROUND_STATUS_VARIABLE);
		}

		/// <inheritdoc />
		public Guid UniqueProcessId { get; } = Guid.NewGuid();

		/// <inheritdoc />
		public string ConfigurationDirectory { get; }

		/// <inheritdoc />
		public string LogDirectory { get; }

		/// <inheritdoc />
		public string DataDirectory { get; }

		/// <inheritdoc />
		public string PrerequisitesDirectory { get; }

		/// <inheritdoc />
		public string PluginDirectory { get; }

		/// <inheritdoc />
		public string[] ApplicationCommandLineArguments { get; }

		/// <inheritdoc />
		public PowerToolsServerRunMode? DebugRunMode { get; }

		/// <inheritdoc />
		public MasterBackgroundStatus? DebugMasterBackgroundStatus { get; }

		/// <inheritdoc />
		public IConfiguration Untyped { get; }

		/// <inheritdoc />
		public bool VerifyConfigurationDirectoryAccess(bool throwExceptions)
		{
			try
			{
				// Access means the directory can be created and a file written and removed in it.
				Directory.CreateDirectory(ConfigurationDirectory);
				var probe = Path.Combine(ConfigurationDirectory, $".access-{UniqueProcessId:N}");
				File.WriteAllText(probe, string.Empty);
				File.Delete(probe);
				return true;
			}
			catch (Exception) when (!throwExceptions)
			{
				return false;
			}
		}

		private string GetDirectory(string key, string defaultPath)
		{
			var value = Untyped[key];
			return string.IsNullOrWhiteSpace(value) ? defaultPath : Path.GetFullPath(value);
		}

		private static string GetDefaultRootDirectory()
		{
			return RuntimeInformation.IsOSPlatform(OSPlatform.Windows)
				? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Seldavex", "PowerTools")
				: Path.Combine("/var/opt", "seldavex", "powertools");
		}

		private static TEnum? ParseEnumVariable<TEnum>(string variable) where TEnum : struct
		{
			var value = Environment.GetEnvironmentVariable(variable);
			return Enum.TryParse<TEnum>(value, true, out var parsed) ? parsed : (TEnum?)null;
		}
	}
}
