namespace Seldavex.PowerTools.Server.Agent
{
    /// <summary>
    /// Extends the basic application and data directories with the paths derived from them.
    /// </summary>
    public interface ITableauServerFullDirectoryInfo : ITableauServerBasicDirectoryInfo
    {
        /// <summary>The path to Tableau's installation</summary>
        string InstallDirectory { get; }
        
        /// <summary>The path to the directory containing configuration files</summary>
        string SystemConfigDirectory { get; }

        /// <summary>The path to the directory where this version logs are written</summary>
        string LogsDirectory { get; }

        /// <summary>Extract directory for this version of Tableau</summary>
        string ExtractDirectory { get; }

        /// <summary>The directory holding Tableau's yaml configuration</summary>
        string YamlConfigDirectory { get; }

    }

    /// <summary>
    /// The two root directories. These are the values persisted as the application and data
    /// directory settings.
    /// </summary>
    public interface ITableauServerBasicDirectoryInfo
    {
        /// <summary>The directory where TableauServer is installed.</summary>
        string ApplicationDirectory { get; }

        /// <summary>The directory where Tableau Server is storing associated data.</summary>
        string DataDirectory { get; }
    }
}
