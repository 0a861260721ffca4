using System;
using System.Data;
using System.Data.Common;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// The largest number of gateway requests of the session's environment that share one request id
    /// among the request ids of the session's requests (0 when the session has none).
    /// </summary>
    public class TableauRequestIdCountBySessionDataQuery : IDbQuery<int>
    {
        private readonly IQueryHelper _helper;
        private readonly long _vizqlSessionId;

        public TableauRequestIdCountBySessionDataQuery(IQueryHelper helper, long vizqlSessionId)
        {
            _helper = helper ?? throw new ArgumentNullException(nameof(helper));
            _vizqlSessionId = vizqlSessionId;
        }

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            cmd.CommandType = CommandType.Text;
            cmd.AddParameter("sessionId", _vizqlSessionId);
            cmd.CommandText = $@"
select cast(coalesce(max(c), 0) as integer)
from (
    select count(*) as c
    from {_helper.QuoteTable("GatewayRequest")} g
    join (select distinct {_helper.QuotedColumnList("EnvironmentId", "TableauRequestId")}
          from {_helper.QuoteTable("GatewayRequest")}
          where {_helper.QuoteColumn("VizQLSessionId")} = @sessionId
            and {_helper.QuoteColumn("TableauRequestId")} is not null) s
      on {_helper.QuoteColumnWithPrefix("g", "EnvironmentId")} = {_helper.QuoteColumnWithPrefix("s", "EnvironmentId")}
     and {_helper.QuoteColumnWithPrefix("g", "TableauRequestId")} = {_helper.QuoteColumnWithPrefix("s", "TableauRequestId")}
    group by {_helper.QuoteColumnWithPrefix("g", "TableauRequestId")}
) counts";
        }

        public int Read(IDataReader reader) => reader.Read() ? reader.GetInt32(0) : 0;
    }
}
