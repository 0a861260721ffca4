/*
 * Builds a repository for a requested repository interface type from the given arguments.
 */
using System;
using System.Collections.Concurrent;
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Data.EntityFramework.Postgres;
using Seldavex.PowerTools.Repository;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Repository
{
    public interface ITableauRepositoryFactory
    {
        /// <summary>
        /// repositoryInterfaceType names the interface to build, and args supplies an
        /// IDbContextRepositoryArgs. The result is typed only as ITableauRepository, so callers
        /// must cast it to the interface they asked for.
        /// </summary>
        ITableauRepository GetRepoIfSupported(Type repositoryInterfaceType, IDbContextRepositoryArgs args);
    }
}
