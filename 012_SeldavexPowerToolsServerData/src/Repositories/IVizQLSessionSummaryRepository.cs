/*
 * Repository for VizQLSessionSummary rows keyed by long, adding one async rebuild of the summary
 * table.
 */
using System.Threading.Tasks;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.ScalarScaling;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public interface IVizQLSessionSummaryRepository: IIdentifiableRepository<VizQLSessionSummary, long>
    {
        /// <summary>
        /// The limit is given in whole seconds, and no CancellationToken is taken.
        /// </summary>
        Task RebuildSummaryTable(int timeoutSeconds);
    }
}
