/*
 * Creates Linux Tableau Server directory descriptions and passes along the shared environment.bash
 * configuration, from which data directories are located. The constructor null-checks the logger
 * factory and builds a logger from it before the base constructor runs, then null-checks the
 * configuration. Each Create forwards to the matching LinuxTableauServerDirectoryInfo.CreateFrom.
 */
using Seldavex.PowerTools.Server.Common.Diagnostics.Logging;
using Seldavex.PowerTools.Server.Agent.SeldavexServer;

namespace Seldavex.PowerTools.Server.Agent.TableauServer
{
    using System.IO.Abstractions;

    /// <summary>
    /// A base Tableau Server directory info factory for Linux, auto-detecting the data directory.
    /// </summary>
    public class LinuxTableauServerDirectoryInfoFactory : BaseSeldavexServerDirectoryInfoFactory
    {
        private readonly ILinuxEnvironmentBashConfiguration _linuxEnvironmentBashConfiguration;

        public LinuxTableauServerDirectoryInfoFactory(IFileSystem fileSystem,
            IBootstrappableLoggerFactory loggerFactory, ILinuxEnvironmentBashConfiguration linuxEnvironmentBashConfiguration) : base(fileSystem, Guard.AgainstNull(loggerFactory, nameof(loggerFactory)).CreateBootstrappableLogger<LinuxTableauServerDirectoryInfoFactory>())
        {
            _linuxEnvironmentBashConfiguration = Guard.AgainstNull(linuxEnvironmentBashConfiguration, nameof(linuxEnvironmentBashConfiguration));
        }
        

        public override ITableauServerFullDirectoryInfo Create(string appDir, string dataDir)
        {
            // appDir is passed as the install directory argument of CreateFrom.
            return LinuxTableauServerDirectoryInfo.CreateFrom(appDir, dataDir, this.FileSystem, this.Logger, _linuxEnvironmentBashConfiguration);
        }

        public override ITableauServerFullDirectoryInfo Create(string exePath)
        {
            return LinuxTableauServerDirectoryInfo.CreateFrom(exePath, this.FileSystem, this.Logger, _linuxEnvironmentBashConfiguration);
        }
    }
}
