using System.Collections.Concurrent;
using System.Collections.Generic;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Repository
{
    public partial class TableauJobIdToLuidLookupRepositoryQuery : IDbQuery<IList<TableauJobIdToLuidMapItem>>
    {
    }
}
