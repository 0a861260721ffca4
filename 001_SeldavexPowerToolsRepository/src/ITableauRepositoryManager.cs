/*
 * Hands out repositories for a server environment in two forms, generic and Type-based. Each form
 * has a Get that returns the repository and a TryGet that reports success through its bool result.
 */
using System;
using System.Data.Common;
using System.Diagnostics.Contracts;
using System.Net.NetworkInformation;
using System.Reflection.Metadata;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Data.EntityFramework.Postgres;
using Seldavex.PowerTools.Repository;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Versioning;
using System.Diagnostics.CodeAnalysis;

namespace Seldavex.PowerTools.Repository
{
    public interface ITableauRepositoryManager
    {
        /// <summary>
        /// Get&lt;TRepo&gt; returns the repository already typed as TRepo, while the Type overload
        /// returns ITableauRepository and needs a cast.
        /// </summary>
        TRepo Get<TRepo>(ServerEnvironment serverEnv, IDataProtection dataProtection) where TRepo : ITableauRepository;
        /// <summary>
        /// NotNullWhen(true) tells nullable analysis that repo is non-null when true is returned,
        /// so callers must check the result before using repo. The class constraint lets the out
        /// value be null when false is returned.
        /// </summary>
        bool TryGet<TRepo>(ServerEnvironment serverEnv, IDataProtection dataProtection, [NotNullWhen(true)] out TRepo repo) where TRepo : class, ITableauRepository;
        ITableauRepository Get(Type repositoryInterface, ServerEnvironment serverEnv, IDataProtection dataProtection);
        bool TryGet(Type repositoryInterface, ServerEnvironment serverEnv, IDataProtection dataProtection, [NotNullWhen(true)] out ITableauRepository repo);
    }
}
