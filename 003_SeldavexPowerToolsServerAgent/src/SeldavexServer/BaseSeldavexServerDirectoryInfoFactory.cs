/*
 * Abstract base for factories that build a full directory-info object, either from an application
 * and data directory pair or from an executable path; it only null-checks and stores the file
 * system and logger for derived factories.
 */
using System.IO.Abstractions;
using Microsoft.Extensions.Logging;

#nullable enable

namespace Seldavex.PowerTools.Server.Agent.SeldavexServer
{
    public abstract class BaseSeldavexServerDirectoryInfoFactory : ITableauServerDirectoryInfoFactory
    {
        protected readonly IFileSystem FileSystem;
        protected readonly ILogger Logger;

        public abstract ITableauServerFullDirectoryInfo Create(string? appDir, string? dataDir);
        public abstract ITableauServerFullDirectoryInfo Create(string? exePath);

        protected BaseSeldavexServerDirectoryInfoFactory(IFileSystem fileSystem, ILogger logger)
        {
            FileSystem = Guard.AgainstNull(fileSystem, nameof(fileSystem));
            Logger = Guard.AgainstNull(logger, nameof(logger));
        }
    }
}
