using System.Runtime.CompilerServices;

// The tests run the admin commands through the agent's own commander.
[assembly: InternalsVisibleTo("Seldavex.PowerTools.Server.Agent.Background.Tests")]
