using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Abstractions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Agent.SeldavexServer;

namespace Seldavex.PowerTools.Server.Agent.TableauServer
{
    /// <summary>
    /// Represents the common Tableau Server directories.
    /// </summary>
    public class WindowsTableauServerDirectoryInfo : BaseSeldavexServerDirectoryInfo
    {

        private WindowsTableauServerDirectoryInfo(IFileSystem fileSystem, ILogger logger) : base(fileSystem, logger) { }
        
        /// <summary>
        /// Creates a new <see cref="WindowsTableauServerDirectoryInfo"/> object based on the provided install and data directories.
        /// </summary>
        /// <param name="installDir">The base Tableau Server install directory</param>
        /// <param name="dataDir">The Tableau Server data directory</param>
        /// <param name="fileSystem">An instance of <see cref="IFileSystem"/> to use for all file-system operations.</param>
        /// <param name="logger">An <see cref="ILogger"/> to use for recording status messages.</param>
        /// <returns><see cref="WindowsTableauServerDirectoryInfo"/></returns>
        public static ITableauServerFullDirectoryInfo CreateFrom(string installDir, string dataDir, IFileSystem fileSystem, ILogger logger)
        {
            var instance = new WindowsTableauServerDirectoryInfo(fileSystem, logger);
            instance.CalculateDirectoryInfoFromAppAndDataDir(installDir, dataDir);
            return instance;
        }

        /// <summary>
        /// Creates a new <see cref="WindowsTableauServerDirectoryInfo"/> object based on the provided executable path.
        /// </summary>
        /// <param name="executablePath">The location of the Tableau Server executable on the local system</param>
        /// <param name="fileSystem">An instance of <see cref="IFileSystem"/> to use for all file-system operations.</param>
        /// <param name="logger">An <see cref="ILogger"/> to use for recording status messages.</param>
        /// <returns><see cref="WindowsTableauServerDirectoryInfo"/></returns>
        public static ITableauServerFullDirectoryInfo CreateFrom(string executablePath, IFileSystem fileSystem, ILogger logger)
        {
            var instance = new WindowsTableauServerDirectoryInfo(fileSystem, logger);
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
            // Candidates are tried in order and each is recorded, so the warning lists every path
            // checked.
            var checkedPaths = new HashSet<string>();

            // A null installDir skips both candidates, including the one that does not depend on
            // it.
            if (installDir != null)
            {
                // Check subdir of tableau install dir
                string defaultPath = Path.Combine(installDir, $@"data{Path.DirectorySeparatorChar}tabsvc");

                if (CheckPathExists(defaultPath, FileSystem, checkedPaths))
                {
                    return defaultPath;
                }

                // Check in common application data.
                string legacyPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    $@"Tableau{Path.DirectorySeparatorChar}Tableau Server{Path.DirectorySeparatorChar}data{Path.DirectorySeparatorChar}tabsvc");

                if (CheckPathExists(legacyPath, FileSystem, checkedPaths))
                {
                    return legacyPath;
                }
            }

            LogNotFoundWarning(checkedPaths);
            return null; // default not found
        }

        protected override string GetAppDirFromExePath(string exePath)
        {
            // Goes up two levels because tabsvc.exe sits in packages\tabsvc.<version>; see
            // CalculateDirectoryInfoFromExecutablePath for how this is used.
            return Path.GetDirectoryName(Path.GetDirectoryName(exePath));
        }
    }
}
