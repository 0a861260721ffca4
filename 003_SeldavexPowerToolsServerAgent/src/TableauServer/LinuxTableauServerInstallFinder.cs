/*
 * Finds at most one Tableau Server install on Linux. The executable path comes from the
 * environment.bash configuration. When that file exists, the directory info factory builds the
 * directory layout from it, and the config reader reads the product version from the system
 * configuration directory. An install is reported only when the executable exists and the version
 * is known; otherwise, or on any exception, the result is empty.
 */
using Seldavex.PowerTools.Server.Agent.SeldavexServer;
namespace Seldavex.PowerTools.Server.Agent.TableauServer
{
    using Microsoft.Extensions.Logging;
    using Seldavex.PowerTools.Versioning;
    using System;
    using System.Collections.Immutable;
    using System.IO.Abstractions;

    /// <summary>
    /// A <see cref="ITableauServerInstallFinder"/> for Linux.
    /// </summary>
    public class LinuxTableauServerInstallFinder : BaseSeldavexServerInstallFinder
    {
        private readonly ITableauConfigReader _configReader;
        private readonly ITableauServerDirectoryInfoFactory _directoryInfoFactory;
        protected readonly ILinuxEnvironmentBashConfiguration LinuxEnvironmentBashConfiguration; 

        public LinuxTableauServerInstallFinder(ITableauConfigReader configReader,
            IFileSystem fileSystem, ILinuxEnvironmentBashConfiguration linuxEnvironmentBashConfiguration, ILogger logger, ITableauServerDirectoryInfoFactory directoryInfoFactory)
            : base(fileSystem, logger)
        {
            this._configReader = Guard.AgainstNull(configReader, nameof(configReader));
            this._directoryInfoFactory = Guard.AgainstNull(directoryInfoFactory,
                nameof(directoryInfoFactory));
            this.LinuxEnvironmentBashConfiguration = linuxEnvironmentBashConfiguration;
        }
        

        protected override ImmutableArray<TableauServerInstall> DetectAllInstalls()
        {
            // A null install becomes an empty array, so this method never returns null.
            TableauServerInstall install = this.FindInstallFromExecutablePath();

            if (install is null)
            {
                return ImmutableArray<TableauServerInstall>.Empty;
            }

            return ImmutableArray.Create(install);
        }

        private TableauServerInstall FindInstallFromExecutablePath()
        {
            TableauServerInstall result = null;

            try
            {
                // Getting the path may load environment.bash and throw FileNotFoundException,
                // which the catch below turns into a null install.
                string tabsvcPath = this.LinuxEnvironmentBashConfiguration.GetOrLoadExecutablePath();

                if (!string.IsNullOrWhiteSpace(tabsvcPath) && FileSystem.File.Exists(tabsvcPath))
                {
                    ITableauServerFullDirectoryInfo dirInfo = this._directoryInfoFactory.Create(tabsvcPath);
                    // The version comes from the server's configuration files under the system
                    // configuration directory, not from the executable path.
                    TableauProductVersion version = this._configReader.ReadVersion(dirInfo.SystemConfigDirectory);

                    if (version != TableauProductVersion.Unknown)
                    {
                        // The display name is Tableau Server followed by the version string
                        // produced from the parsed version.
                        result = new TableauServerInstall(
                            $"Tableau Server {SeldavexProductVersionHelper.GetProductVersionString(version)}", version, tabsvcPath);
                        this.Logger.LogDebug($"Tableau install detected from executable:\n{result}");
                    }
                    else
                    {
                        Logger.LogWarning("Unknown TableauProductVersion detected");
                    }
                }
                else
                {
                    Logger.LogWarning("No Tableau install detected");
                }
            }
            catch (Exception)
            {
                // Just return null install
            }

            // Any exception from the configuration, the factory or the config reader ends up here
            // as null, and it is not logged.
            return result;
        }
    }
}
