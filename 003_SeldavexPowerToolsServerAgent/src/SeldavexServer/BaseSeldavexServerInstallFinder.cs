/*
 * Base for install finders that runs the subclass's DetectAllInstalls at most once, on the first
 * FindInstalls call, and returns that same cached array to every later caller.
 */
using System;
using System.Collections.Immutable;
using System.IO.Abstractions;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Agent.SeldavexServer
{
    public abstract class BaseSeldavexServerInstallFinder : ITableauServerInstallFinder
    {
        protected readonly ILogger Logger;
        protected readonly IFileSystem FileSystem;
        private readonly Lazy<ImmutableArray<TableauServerInstall>> _installCache;

        protected BaseSeldavexServerInstallFinder(IFileSystem fileSystem, ILogger logger)
        {
            // Lazy in its default thread-safe mode runs detection once even under concurrent first
            // calls, and also caches and rethrows any exception it throws. The virtual call
            // happens only on first use, after FileSystem and Logger are assigned.
            _installCache = new Lazy<ImmutableArray<TableauServerInstall>>(DetectAllInstalls);
            FileSystem = Guard.AgainstNull(fileSystem, nameof(fileSystem));
            Logger = Guard.AgainstNull(logger, nameof(logger));
        }

        /// <summary>
        /// Finds all installed instances of the server.
        /// </summary>
        protected abstract ImmutableArray<TableauServerInstall> DetectAllInstalls();

        public ImmutableArray<TableauServerInstall> FindInstalls()
        {
            return _installCache.Value;
        }
    }
}
