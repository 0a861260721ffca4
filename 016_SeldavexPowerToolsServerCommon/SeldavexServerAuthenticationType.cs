namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// How the monitored server authenticates users: the <c>wgserver.authenticate</c> value of its configuration, matched by name.
    /// </summary>
    public enum SeldavexServerAuthenticationType
    {
        Unknown = 0,
        Local,
        ActiveDirectory,
    }
}
