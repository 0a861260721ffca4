namespace Seldavex.PowerTools.Server.Common.Host.Configuration
{
    public sealed class ConfigurationUpgradeResult
    {
        public ConfigurationUpgradeResult(int oldVersion, int newVersion)
        {
            OldVersion = oldVersion;
            NewVersion = newVersion;
        }

        /// <summary>
        /// The version the configuration file had at startup (0 when it had none).
        /// </summary>
        public int OldVersion { get; }

        public int NewVersion { get; }

        public bool Upgraded => NewVersion != OldVersion;
    }
}
