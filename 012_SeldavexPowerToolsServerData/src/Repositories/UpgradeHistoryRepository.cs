/*
 * Records application start and stop against the newest UpgradeHistory row, ordered by Id. If no
 * row exists or the newest belongs to another application version, a fresh row built from the
 * current process is attached. Otherwise the existing row's timestamps are updated. Neither method
 * saves, so the changes persist only when the context is saved.
 */
using System.Linq;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using System.Diagnostics;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class UpgradeHistoryRepository
        : DbContextRepository<UpgradeHistory, int>, IUpgradeHistoryRepository
    {
        private readonly IClock _clock;

        public UpgradeHistoryRepository(IDbContextRepositoryArgs args, 
            IClock clock
        )
            : base(args)
        {
            this._clock = clock;
        }

        public void UpsertApplicationStartup()
        {
            var upgradeHistory = this.BuildQuery()
                .OrderByDescending(x => x.Id)
                .FirstOrDefault();

            if(upgradeHistory is null || !upgradeHistory.MatchesCurrentApplicationVersion())
            {
                Attach(UpgradeHistory.CreateFromCurrentProcess());
            }
            else 
            {
                // The start time comes from the process start, converted to UTC, not from the
                // clock.
                upgradeHistory.LastStartTimestampUtc = Process.GetCurrentProcess().StartTime.ToUniversalTime();
            }
        }
        public void UpsertApplicationShutdown()
        {
            var upgradeHistory = this.BuildQuery()
                .OrderByDescending(x => x.Id)
                .FirstOrDefault();

            if(upgradeHistory is null || !upgradeHistory.MatchesCurrentApplicationVersion())
            {
                upgradeHistory = UpgradeHistory.CreateFromCurrentProcess();
                Attach(upgradeHistory);
            }

            // The stop time comes from IClock and is set on either the existing row or the newly
            // attached one.
            upgradeHistory.LastStopTimestampUtc = this._clock.UtcNow;
        }
    }
}
