/*
 * Repository for UpgradeHistory rows keyed by int, with two synchronous, parameterless calls that
 * upsert application startup and shutdown records.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Queries.Results;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public interface IUpgradeHistoryRepository: IIdentifiableRepository<UpgradeHistory, int>
    {
        void UpsertApplicationStartup();
        void UpsertApplicationShutdown();
    }
}
