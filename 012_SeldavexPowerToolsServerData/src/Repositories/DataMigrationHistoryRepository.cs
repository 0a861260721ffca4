/*
 * Looks up data migration history records by migration id. It also lists migrations that have
 * started but not finished. Both methods query through the repository's base query builder.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

using NewRelic.Api.Agent;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

using Seldavex.PowerTools.Server.Data.Models;


namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class DataMigrationHistoryRepository : ManualQueryDbContextRepository<DataMigrationHistory, int>, IDataMigrationHistoryRepository
    {

        public DataMigrationHistoryRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper)
            : base(args, queryHelper)
        {
        }

        public DataMigrationHistory QueryByName(string name)
        {
            // Returns null when no record has this MigrationId; throws if more than one does.
            return BuildQuery().SingleOrDefault(x => x.MigrationId == name);
        }

        public Task<List<DataMigrationHistory>> GetInProgress(CancellationToken cancel)
        {
            // "In progress" means initialized but not yet finalized. Ordering by MigrationId
            // returns the records in a stable order. The query runs asynchronously and honours the
            // cancellation token.
            return BuildQuery().Where(x => x.IsInitialized == true && x.IsFinalized == false).OrderBy(x => x.MigrationId).ToListAsync(cancel);
        }


    }
}
