using System;
using System.Data;
using System.Data.Common;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// How many gateway requests of the request's environment carry the request id of the given gateway
    /// request (0 when it has none or does not exist).
    /// </summary>
    public class TableauRequestIdCountByRequestDataQuery : IDbQuery<int>
    {
        private readonly IQueryHelper _helper;
        private readonly long _gatewayRequestId;

        public TableauRequestIdCountByRequestDataQuery(IQueryHelper helper, long gatewayRequestId)
        {
            _helper = helper ?? throw new ArgumentNullException(nameof(helper));
            _gatewayRequestId = gatewayRequestId;
        }

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            cmd.CommandType = CommandType.Text;
            cmd.AddParameter("gatewayRequestId", _gatewayRequestId);
            cmd.CommandText = $@"
select cast(count(*) as integer)
from {_helper.QuoteTable("GatewayRequest")} r
join {_helper.QuoteTable("GatewayRequest")} g
  on {_helper.QuoteColumnWithPrefix("g", "EnvironmentId")} = {_helper.QuoteColumnWithPrefix("r", "EnvironmentId")}
 and {_helper.QuoteColumnWithPrefix("g", "TableauRequestId")} = {_helper.QuoteColumnWithPrefix("r", "TableauRequestId")}
where {_helper.QuoteColumnWithPrefix("r", "Id")} = @gatewayRequestId";
        }

        public int Read(IDataReader reader) => reader.Read() ? reader.GetInt32(0) : 0;
    }
}
