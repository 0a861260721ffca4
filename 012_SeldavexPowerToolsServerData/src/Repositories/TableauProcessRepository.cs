/*
 * Reads Tableau processes through the base repository's query building and hides soft-deleted
 * rows. GetAllAsync overrides the base listing to add the IsDeleted filter before sorting.
 * GetActiveByServerAsync narrows the same filter to one server and returns an immutable snapshot.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;

// ReSharper disable LambdaBodyCanBeExpressionBody

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class TableauProcessRepository : DbContextRepository<TableauProcess, int>, ITableauProcessRepository
    {
        public TableauProcessRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }

        [ItemNotNull]
        public override async Task<IList<TableauProcess>> GetAllAsync([NotNull] CancellationToken cancel, ISorter<TableauProcess> orderBy = null, [NotNull] [ItemNotNull] params Func<IQueryable<TableauProcess>, IQueryable<TableauProcess>>[] eagerLoading)
        {
            // The IsDeleted filter is applied before GetResults, so any sorter only orders rows
            // that are not deleted.
            return await GetResults(BuildQuery(eagerLoading)
                .Where(q => !q.IsDeleted),
                orderBy)
                .ToListAsync();
        }

        [ItemNotNull]
        public async Task<IImmutableList<TableauProcess>> GetActiveByServerAsync(int serverId, [NotNull] CancellationToken cancel, [NotNull] [ItemNotNull] params Func<IQueryable<TableauProcess>, IQueryable<TableauProcess>>[] eagerLoading)
        {
             // Null rows, rows from other servers and deleted rows are excluded. An unknown server
             // id gives an empty array, not null.
             return (await BuildQuery(eagerLoading)
            .Where(p => p != null && p.ServerId == serverId && !p.IsDeleted)
            .ToListAsync())
            .ToImmutableArray();
        }
    }
}
