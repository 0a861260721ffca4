/*
 * Describes where a Linux Tableau Server install keeps its directories, through three CreateFrom
 * factories. One takes every directory exactly as given. The other two hand either an install and
 * data directory or an executable path to the base class, which works out the rest. The overrides
 * supply the Linux rules: FindDataDirForInstall locates the data folder from the environment.bash
 * data directory and configuration name, and GetAppDirFromExePath takes the executable's parent as
 * the application directory.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Abstractions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.SeldavexServer;

namespace Seldavex.PowerTools.Server.Agent.TableauServer
{
    public class LinuxTableauServerDirectoryInfo : BaseSeldavexServerDirectoryInfo
    {
        private const string DATA_FOLDER_NAME = "data";
        private const string DEFAULT_TABSVC_NAME = "tabsvc";

        /// <summary>
        /// Null for instances made by the first CreateFrom, whose constructor does not set it; this
        /// is why FindDataDirForInstall reads it through ?.
        /// </summary>
        private readonly ILinuxEnvironmentBashConfiguration _linuxEnvironmentBashConfiguration;

        private LinuxTableauServerDirectoryInfo(string installDir, string appDir, string systemConfigDir, string dataDir, string logsDir, string extractDirectory, IFileSystem fileSystem, ILogger logger)
            : base(installDir, appDir, systemConfigDir, dataDir, logsDir, extractDirectory, fileSystem, logger) { }

        private LinuxTableauServerDirectoryInfo(IFileSystem fileSystem, ILogger logger,
            ILinuxEnvironmentBashConfiguration linuxEnvironmentBashConfiguration) : base(fileSystem, logger)
        {
            _linuxEnvironmentBashConfiguration = linuxEnvironmentBashConfiguration;
        }

        /// <summary>
        /// Every directory is used exactly as passed, and nothing is derived.
        /// </summary>
        public static ITableauServerFullDirectoryInfo CreateFrom(string installDir,
            string appDir,
            string systemConfigDir,
            string dataDir,
            string logsDir,
            string extractDirectory,
            IFileSystem fileSystem,
            ILogger logger,
            ILinuxEnvironmentBashConfiguration linuxEnvironmentBashConfiguration)
        {
            return new LinuxTableauServerDirectoryInfo(installDir,
                appDir,
                systemConfigDir,
                dataDir,
                logsDir,
                extractDirectory,
                fileSystem,
                logger);
        }

        public static ITableauServerFullDirectoryInfo CreateFrom(string installDir,
            string dataDir,
            IFileSystem fileSystem,
            ILogger logger,
            ILinuxEnvironmentBashConfiguration linuxEnvironmentBashConfiguration)
        {
            // The base class derives the remaining directories from the install and data
            // directories.
            var instance = new LinuxTableauServerDirectoryInfo(fileSystem, logger, linuxEnvironmentBashConfiguration);
            instance.CalculateDirectoryInfoFromAppAndDataDir(installDir, dataDir);
            return instance;
        }

        public static ITableauServerFullDirectoryInfo CreateFrom(string executablePath,
            IFileSystem fileSystem,
            ILogger logger,
            ILinuxEnvironmentBashConfiguration linuxEnvironmentBashConfiguration)
        {
            // All directories are derived from the executable path, with the application directory
            // coming from GetAppDirFromExePath.
            var instance = new LinuxTableauServerDirectoryInfo(fileSystem, logger, linuxEnvironmentBashConfiguration);
            instance.CalculateDirectoryInfoFromExecutablePath(executablePath);
            return instance;
        }

        /// <summary>
        /// Attempt to find or guess at the correct data directory for the Tableau Server instance at the specified directory.
        /// </summary>
        /// <param name="installDir">The base Tableau Server install directory</param>
        /// <returns>The path of the found data directory, or <see langword="null"/> if no data directory was found.</returns>
        protected override string FindDataDirForInstall(string installDir)
        {
            var checkedPaths = new HashSet<string>();

            // installDir is not consulted, because the location comes only from the
            // environment.bash configuration, which may throw if that file is missing; with no
            // configuration, dataDir is null and the method goes straight to the not-found
            // warning.
            var dataDir = _linuxEnvironmentBashConfiguration?.GetOrLoadDataDirectory();

            if (dataDir != null)
            {
                // Check for subfolder matching configuration name.
                var configName = _linuxEnvironmentBashConfiguration?.GetOrLoadConfigName();
                if (configName is not null)
                {
                    // Example: data directory /var/opt/tableau/tableau_server and configuration
                    // name C give /var/opt/tableau/tableau_server/data/C.
                    string configPath = Path.Combine(dataDir, DATA_FOLDER_NAME, configName);

                    if (CheckPathExists(configPath, FileSystem, checkedPaths))
                    {
                        return configPath;
                    }
                }

                // Check default subfolder.
                string defaultPath = Path.Combine(dataDir, DATA_FOLDER_NAME, DEFAULT_TABSVC_NAME);

                // The fixed tabsvc folder is tried when no configuration name is set or its folder
                // does not exist.
                if (CheckPathExists(defaultPath, FileSystem, checkedPaths))
                {
                    return defaultPath;
                }
            }

            // checkedPaths was handed to each CheckPathExists call, so the warning can report what
            // was tried.
            LogNotFoundWarning(checkedPaths);
            return null; // default not found
        }

        protected override string GetAppDirFromExePath(string exePath)
        {
            // Example: .../packages/tabsvc.V/tabsvc gives the application directory
            // .../packages/tabsvc.V.
            return Path.GetDirectoryName(exePath);
        }
    }
}
