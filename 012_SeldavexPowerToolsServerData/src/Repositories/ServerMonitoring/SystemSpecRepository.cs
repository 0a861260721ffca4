/*
 * Stores hardware spec snapshots for each server as a timeline: each row has a start timestamp,
 * and a null start marks a server's first snapshot. UpdateWithSpecsAsync adds a row only when the
 * incoming specs differ from the latest stored one. The read methods rebuild the timeline from
 * those rows, returning the latest row per server, the row in force at a date, or a range plus the
 * row in force at its start. The private helpers share one ordering rule, in which a null start
 * counts as older than any real timestamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using System.Collections.Immutable;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    using Server = Seldavex.PowerTools.Server.Data.Models.Server;

    public class SystemSpecRepository : DbContextRepository<ServerSystemSpecs, int>, ISystemSpecRepository
    {
        public SystemSpecRepository(IDbContextRepositoryArgs args) : base(args)
        {

        }

        public IList<ServerSystemSpecs> GetByServer(int serverId, params Func<IQueryable<ServerSystemSpecs>, IQueryable<ServerSystemSpecs>>[] eagerLoading)
        {
            return BuildQuery(eagerLoading).Where(s => s.ServerId == serverId).ToList();
        }
         /// <summary>
         /// Returns the snapshot in force at date for each server. Grouping runs in memory after
         /// AsEnumerable. In each group, the null test sorts timestamped rows first (false before
         /// true), then the newest first. So the null-start row is picked only when the server has
         /// no timestamped row at or before date. Example: rows null, day 1 and day 10 with date
         /// day 5 give day 1; with a date before day 1 they give the null row.
         /// </summary>
         private IEnumerable<ServerSystemSpecs> GetByFilterAndDate(Func<IQueryable<ServerSystemSpecs>, IQueryable<ServerSystemSpecs>> filter, DateTime date, params Func<IQueryable<ServerSystemSpecs>, IQueryable<ServerSystemSpecs>>[] eagerLoading)
        {
            return filter(BuildQuery(eagerLoading))
                   .Where(s => s.StartTimestampUtc == null || s.StartTimestampUtc <= date)
                   .AsEnumerable()
                   .GroupBy(s => s.ServerId)
                   .Select(g => g.OrderBy(x => x.StartTimestampUtc == null).ThenByDescending(x => x.StartTimestampUtc).First());
        }

        /// <summary>
        /// Null-start rows fail the in-range filter and reach the result only through the prepended
        /// in-force set. The list holds the in-force rows first, then the in-range rows in
        /// ascending start order.
        /// </summary>
        private IList<ServerSystemSpecs> GetByFilterAndDateRange(Func<IQueryable<ServerSystemSpecs>, IQueryable<ServerSystemSpecs>> filter, DateRange dateRange, params Func<IQueryable<ServerSystemSpecs>, IQueryable<ServerSystemSpecs>>[] eagerLoading)
        {
            var inRange = filter(BuildQuery(eagerLoading))
                            .Where(s => s.StartTimestampUtc != null &&
                                        s.StartTimestampUtc >= dateRange.StartDate &&
                                        s.StartTimestampUtc <= dateRange.EndDate)
                            .OrderBy(s => s.StartTimestampUtc)
                            .ToList();

            // The snapshot in force at the range start is prepended, one per server, so callers
            // see the state at the beginning of the range as well as every change inside it. A
            // snapshot starting exactly on the range start is already in the in-range list.
            var notInRange = GetByFilterAndDate(filter, dateRange.StartDate, eagerLoading)
                             .Where(s => s.StartTimestampUtc != dateRange.StartDate);

            // A null-start row passes the inequality filter above because null never equals a
            // date, so a server whose in-force row is its initial one still gets it.
            inRange.InsertRange(0, notInRange);

            return inRange;
        }

        public IList<ServerSystemSpecs> GetByServerIdAndDateRange(int serverId, DateRange dateRange, params Func<IQueryable<ServerSystemSpecs>, IQueryable<ServerSystemSpecs>>[] eagerLoading)
        { 
            return GetByFilterAndDateRange(x => x.Where(s => s.ServerId == serverId), dateRange, eagerLoading);
        }

        public IList<ServerSystemSpecs> GetByEnvironmentIdAndDateRange(int environmentId, DateRange dateRange, params Func<IQueryable<ServerSystemSpecs>, IQueryable<ServerSystemSpecs>>[] eagerLoading)
        {
            // Matches on the environment id of each snapshot's owning server rather than on the
            // snapshot itself.
            return GetByFilterAndDateRange(x => x.Where(s => s.Server.ServerEnvironmentId == environmentId), dateRange, eagerLoading);
        }

        public IImmutableDictionary<int, ServerSystemSpecs> GetLatestByServerId(params ServerEnvironment[] environments)
        {
            // A null array flows through the null-conditional chain as a null id sequence, which
            // the overload below turns into an empty dictionary.
            return GetLatestByServerId(environments?.SelectMany(e => e.Servers)
                                                    .Select(s => s.Id));
        }

        public IImmutableDictionary<int, ServerSystemSpecs> GetLatestByServerId(IEnumerable<ServerEnvironment> environments)
        {
            return GetLatestByServerId(environments?.SelectMany(e => e.Servers)
                                                    .Select(s => s.Id));
        }

        public IImmutableDictionary<int, ServerSystemSpecs> GetLatestByServerId(IEnumerable<int> serverIds)
        {
            if (serverIds.IsNullOrEmpty())
            {
                return ImmutableDictionary<int, ServerSystemSpecs>.Empty;
            }

            // Builds one take-one query per id and joins them with Concat before the single
            // enumeration in ToImmutableDictionary. Servers with no snapshot are absent from the
            // result. A repeated id yields two rows with the same key, which ToImmutableDictionary
            // rejects with an exception.
            return serverIds.Select(x => QueryForLatestByServerId(x))
                            .Aggregate((a, b) => a.Concat(b))
                            .ToImmutableDictionary(ss => ss.ServerId);
        }

        public ServerSystemSpecs GetLatestByServerId(int serverId, params Func<IQueryable<ServerSystemSpecs>, IQueryable<ServerSystemSpecs>>[] eagerLoading)
        {
            // Returns null when the server has no snapshot.
            return QueryForLatestByServerId(serverId, eagerLoading).FirstOrDefault();
        }

        public ServerSystemSpecs GetLatestByServer(Server server, params Func<IQueryable<ServerSystemSpecs>, IQueryable<ServerSystemSpecs>>[] eagerLoading)
        {
            if (server == null)
            {
                throw new ArgumentNullException("Server cannot be null");
            }

            return GetLatestByServerId(server.Id, eagerLoading);
        }

        public async Task<ServerSystemSpecs> UpdateWithSpecsAsync(Server server, SystemSpecs specs)
        {
            if (server == null)
            {
                throw new ArgumentNullException("Server cannot be null");
            }

            if (specs == null)
            {
                throw new ArgumentNullException("SystemSpecs cannot be null");
            }

            // Cpus and NetworkAdapters are eager-loaded with the latest snapshot ahead of the
            // comparison with the incoming specs.
            var original = GetLatestByServerId(server.Id, x => x.Include(s => s.Cpus),
                                                          x => x.Include(s => s.NetworkAdapters));

            // Unchanged specs return the stored snapshot, so repeated identical reports add no
            // rows.
            if (original != null && !await original.IsDifferentThanSpecsAsync(specs))
            {
                return original;
            }

            // A server's first snapshot gets a null start, so it covers all time before the next
            // one. Later snapshots start at the current UTC time from Clock.Default.
            var serverSpecs = new ServerSystemSpecs(specs, server)
            {
                StartTimestampUtc = original != null ? Clock.Default.UtcNow : (DateTime?)null
            };

            // The new row is only attached in the Added state; no save happens in this method.
            Attach(serverSpecs, AttachState.Added);

            return serverSpecs;
        }

        private IQueryable<ServerSystemSpecs> QueryForLatestByServerId(int serverId, params Func<IQueryable<ServerSystemSpecs>, IQueryable<ServerSystemSpecs>>[] eagerLoading)
        {
            // A null start sorts as DateTime.MinValue, so the initial snapshot is returned only
            // when the server has no timestamped one.
            return BuildQuery(eagerLoading)
                   .Where(s => s.ServerId == serverId)
                   .OrderByDescending(s => s.StartTimestampUtc ?? DateTime.MinValue)
                   .Take(1);
        }
    }
}
