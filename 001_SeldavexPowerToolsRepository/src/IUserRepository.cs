/*
 * Adds to the base repository contract one asynchronous call that reads usernames keyed by Luid.
 */
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Server.Common;
using System.Threading;
using Seldavex.PowerTools.Server.Interfaces;
using Npgsql;
using System.Collections.Immutable;

namespace Seldavex.PowerTools.Repository
{
    public interface IUserRepository : ITableauRepository
    {
        /// <summary>
        /// The result is an immutable dictionary, so callers cannot change it, and its Guid key
        /// rules out two entries for the same Luid.
        /// </summary>
        Task<IImmutableDictionary<Guid, TableauUsername>> GetUsernamesByLuidAsync(CancellationToken cancel);
    }
}
