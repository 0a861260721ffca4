using System.Runtime.CompilerServices;

// The background agent lists the setup settings (SetupSettings.Settings) in its configuration commands.
[assembly: InternalsVisibleTo("Seldavex.PowerTools.Server.Agent.Background")]
