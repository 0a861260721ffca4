namespace Seldavex.PowerTools.Server;

/// <summary>
/// ServerSdk is a settable static. Changing it affects RequestBuilders created afterwards, because
/// each copies the value when it is constructed.
/// </summary>
public static class UserAgents
{
    internal const string Tabcmd = "Tabcmd";

    public static string ServerSdk { get; set; } = $"Seldavex Server SDK";
}
