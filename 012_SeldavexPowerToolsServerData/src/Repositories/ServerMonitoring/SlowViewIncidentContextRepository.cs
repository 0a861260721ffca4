using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// Provides data retrieval and update functionality for <see cref="SlowViewIncidentContext"/> records
    /// in a database.
    /// </summary>
    public class SlowViewIncidentContextRepository : IncidentContextRepository<SlowViewIncidentContext, long>, ISlowViewIncidentContextRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SlowViewIncidentContextRepository"/> class.
        /// </summary>
        /// <param name="args">An object containing the repository configuration arguments.</param>
        public SlowViewIncidentContextRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
