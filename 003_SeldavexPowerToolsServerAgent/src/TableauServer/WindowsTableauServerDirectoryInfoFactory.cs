/*
 * Creates Windows Tableau Server directory descriptions by forwarding each Create to the matching
 * WindowsTableauServerDirectoryInfo.CreateFrom, together with the factory's file system and
 * logger. The constructor null-checks the logger factory and builds the logger before the base
 * constructor runs.
 */
using System.IO.Abstractions;
using Seldavex.PowerTools.Server.Common.Diagnostics.Logging;
using Seldavex.PowerTools.Server.Agent.SeldavexServer;

namespace Seldavex.PowerTools.Server.Agent.TableauServer
{
    /// <summary>
    /// A base Tableau Server directory info factory for Windows, auto-detecting the data directory.
    /// </summary>
    public class WindowsTableauServerDirectoryInfoFactory : BaseSeldavexServerDirectoryInfoFactory
    {
        
        public WindowsTableauServerDirectoryInfoFactory(IFileSystem fileSystem, IBootstrappableLoggerFactory loggerFactory) : base(fileSystem, Guard.AgainstNull(loggerFactory, nameof(loggerFactory)).CreateBootstrappableLogger<WindowsTableauServerDirectoryInfoFactory>())
        {
        }
        
        public override ITableauServerFullDirectoryInfo Create(string appDir, string dataDir)
        {
            // appDir becomes the install directory argument of CreateFrom.
            return WindowsTableauServerDirectoryInfo.CreateFrom(appDir, dataDir, this.FileSystem, this.Logger);
        }

        public override ITableauServerFullDirectoryInfo Create(string exePath)
        {
            return WindowsTableauServerDirectoryInfo.CreateFrom(exePath, this.FileSystem, this.Logger);
        }
    }
}
