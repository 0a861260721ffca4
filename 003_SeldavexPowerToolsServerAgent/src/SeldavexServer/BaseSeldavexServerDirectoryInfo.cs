/*
 * Holds a server's install, application, data, config, logs and extract directories, and derives
 * most of them from one or two starting paths. A derived class either passes every path to the
 * first constructor, or uses the second and then calls one of the two Calculate methods. Those
 * methods fill the properties in a fixed order: application, then install as its parent, then
 * data, then config, logs and extract beneath data. Subclasses supply the platform-specific steps
 * of finding the data directory and of mapping an executable path to the application directory.
 * CheckPathExists and LogNotFoundWarning share a set of the paths tried, so a failed search can
 * report all of them.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Abstractions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent;

namespace Seldavex.PowerTools.Server.Agent.SeldavexServer
{
    public abstract class BaseSeldavexServerDirectoryInfo : ITableauServerFullDirectoryInfo, ITableauServerBasicDirectoryInfo
    {
        protected readonly IFileSystem FileSystem;
        protected readonly ILogger Logger;

        /// <summary>
        /// Finds the data directory for the given install directory.
        /// </summary>
        protected abstract string FindDataDirForInstall(string installDir);

        /// <summary>
        /// Returns the path to the Seldavex Server application directory based on the path to the executable.
        /// </summary>
        protected abstract string GetAppDirFromExePath(string exePath);

        public string InstallDirectory { get; protected set; }
        public string ApplicationDirectory { get; protected set; }
        public string SystemConfigDirectory { get; protected set; }
        public string DataDirectory { get; protected set; }
        public string LogsDirectory { get; protected set; }
        public string ExtractDirectory { get; protected set; }
        /// <summary>
        /// Computed on every read rather than stored, so each access hits the file system. It
        /// returns the first clustercontroller subdirectory of SystemConfigDirectory, or that
        /// directory itself when none exists. A blank or missing config directory is rejected by
        /// the reader's guard checks at that point, not at construction.
        /// </summary>
        public string YamlConfigDirectory => WorkgroupYamlConfigReader.FindYamlConfigDir(SystemConfigDirectory);

        protected BaseSeldavexServerDirectoryInfo(string installDir, string appDir, string systemConfigDir, string dataDir,
            string logsDir, string extractDirectory, IFileSystem fileSystem, ILogger logger)
        {
            FileSystem = Guard.AgainstNull(fileSystem, nameof(fileSystem));
            Logger = Guard.AgainstNull(logger, nameof(logger));

            InstallDirectory = installDir;
            ApplicationDirectory = appDir;
            SystemConfigDirectory = systemConfigDir;
            DataDirectory = dataDir;
            LogsDirectory = logsDir;
            ExtractDirectory = extractDirectory;
        }

        /// <summary>
        /// Leaves every path property null until a Calculate method is called.
        /// </summary>
        protected BaseSeldavexServerDirectoryInfo(IFileSystem fileSystem, ILogger logger)
        {
            FileSystem = Guard.AgainstNull(fileSystem, nameof(fileSystem));
            Logger = Guard.AgainstNull(logger, nameof(logger));
        }

        protected void CalculateDirectoryInfoFromAppAndDataDir(string appDir, string dataDir)
        {
            ApplicationDirectory = appDir;
            InstallDirectory = GetInstallDir(ApplicationDirectory);
            // A null or empty dataDir falls back to the subclass search; any other value is used
            // as given, without checking that it exists.
            DataDirectory = string.IsNullOrEmpty(dataDir) ? FindDataDirForInstall(InstallDirectory) : dataDir;
            // Config, logs and extract all sit under the data directory, so they must be set after
            // it; when the data directory is null, all three stay null.
            SystemConfigDirectory = GetSystemConfigDir(DataDirectory);
            LogsDirectory = GetLogsDir(DataDirectory);
            ExtractDirectory = GetExtractDir(DataDirectory);
        }

        protected void CalculateDirectoryInfoFromExecutablePath(string executablePath)
        {
            ApplicationDirectory = GetAppDirFromExePath(executablePath);
            InstallDirectory = GetInstallDir(ApplicationDirectory);
            // Unlike the app/data variant, this has no override: the data directory always comes
            // from the subclass search.
            DataDirectory = FindDataDirForInstall(InstallDirectory);
            SystemConfigDirectory = GetSystemConfigDir(DataDirectory);
            LogsDirectory = GetLogsDir(DataDirectory);
            ExtractDirectory = GetExtractDir(DataDirectory);
        }

        /// <param name="appDir">The application directory. e.g. C:/Program Files/Seldavex/Seldavex Server/2022.1</param>
        /// <returns>The install directory. e.g. C:/Program Files/Seldavex/Seldavex Server</returns>
        private static string GetInstallDir(string appDir)
        {
            // GetDirectoryName returns null for null input or for a root such as C:\, so
            // InstallDirectory can end up null.
            return Path.GetDirectoryName(appDir);
        }

        /// <summary>
        /// Creates the system directory from the given <see cref="dataDir"/>.
        /// </summary>
        /// <param name="dataDir">The data directory. This path is user configurable.
        /// e.g. C:/Program Files/Seldavex/Seldavex Server/packages/data.2022.1.4</param>
        private static string GetSystemConfigDir(string dataDir)
        {
            if (dataDir == null)
            {
                return null;
            }

            return Path.Combine(dataDir, "config");
        }

        /// <summary>
        /// Creates the log directory from the given <see cref="dataDir"/>.
        /// </summary>
        /// <param name="dataDir">The data directory. This path is user configurable.
        /// e.g. C:/Program Files/Seldavex/Seldavex Server/packages/data.2022.1.4</param>
        private static string GetLogsDir(string dataDir)
        {
            if (dataDir == null)
            {
                return null;
            }

            return Path.Combine(dataDir, "logs");
        }

        private static string GetExtractDir(string dataDir)
        {
            if (dataDir == null)
            {
                return null;
            }

            // Builds a two-level subpath with the platform separator; for the data directory
            // D:\data on Windows this gives D:\data\dataengine\extract.
            return Path.Combine(dataDir, $@"dataengine{Path.DirectorySeparatorChar}extract");
        }

        /// <summary>
        /// Checks if a directory exists.
        /// </summary>
        protected static bool CheckPathExists(string dirPath, IFileSystem fileSystem, HashSet<string> checkedDirectories)
        {
            Guard.AgainstNull(fileSystem, nameof(fileSystem));
            Guard.AgainstNull(checkedDirectories, nameof(checkedDirectories));

            // The path is recorded before the existence test, so misses also appear in the
            // not-found warning; the set drops repeated candidates.
            checkedDirectories.Add(dirPath);

            return fileSystem.Directory.Exists(dirPath);
        }

        protected void LogNotFoundWarning(HashSet<string> checkedDirectories)
        {
            // The set is passed as the structured value of the {checkedDirectories} placeholder,
            // so the searched paths appear in the message body.
            Logger.LogWarning(PTEventId.SeldavexServerDataDirectoryNotFound,
                "Could not find the Seldavex Server data directory.\r\nDirectories searched:\r\n{checkedDirectories}\r\n\r\nSee "
                + HelpUrl.ForToken(PowerToolsServerHelpUrlToken.CustomServerDirectoryHelpUrl)
                + " to configure a custom directory.",
                checkedDirectories);
        }
    }
}
