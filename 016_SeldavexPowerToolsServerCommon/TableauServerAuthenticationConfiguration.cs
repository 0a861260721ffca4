namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// The monitored server's user authentication and the domain its user names belong to when they name none.
    /// </summary>
    public readonly struct TableauServerAuthenticationConfiguration
    {
        public TableauServerAuthenticationConfiguration(SeldavexServerAuthenticationType type, string defaultDomain)
        {
            Type = type;
            DefaultDomain = defaultDomain;
        }

        public SeldavexServerAuthenticationType Type { get; }

        public string DefaultDomain { get; }

        public override string ToString() => $"{Type} (default domain: {DefaultDomain})";
    }
}
