namespace Seldavex.PowerTools.Server.Features
{
    /// <summary>
    /// Provides enums for features that are addressable (and tracked) at the Server level
    /// </summary>
    public enum ServerFeatures
    {
        /// <summary>
        /// Members are numbered by position, so add new ones at the end if stored values must stay
        /// valid.
        /// </summary>
        ServerInfo,
        SystemStatus,
        FilteringAndSorting,
        PowerToolLicensing,
        PowerToolLicensingRegistrationDecoupled,
        EmbeddedCredentialMigration
    }
}
