using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Npgsql;
using NpgsqlTypes;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// Fills in, for each item, the id of the stored site of the environment with the item's site id on the
    /// monitored server. Items whose site is not stored keep a null id.
    /// </summary>
    public class TableauSiteIdToRmtSiteIdLookupQuery : IDbQuery<IList<TableauSiteIdToRmtSiteIdMapItem>>
    {
        private readonly IQueryHelper _qh;
        private readonly int _environmentId;
        private readonly IList<TableauSiteIdToRmtSiteIdMapItem> _items;

        public TableauSiteIdToRmtSiteIdLookupQuery(IQueryHelper queryHelper, int environmentId, IList<TableauSiteIdToRmtSiteIdMapItem> items)
        {
            _qh = queryHelper ?? throw new ArgumentNullException(nameof(queryHelper));
            _environmentId = environmentId;
            _items = items ?? throw new ArgumentNullException(nameof(items));
        }

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            cmd.Parameters.Add(new NpgsqlParameter("envId", NpgsqlDbType.Integer) { Value = _environmentId });
            cmd.Parameters.Add(new NpgsqlParameter("tableauSiteIds", NpgsqlDbType.Array | NpgsqlDbType.Integer) { Value = _items.Select(x => x.TableauSiteId).Distinct().ToArray() });
            cmd.CommandText = $@"
select {_qh.QuotedColumnList(TableauSite.TableauSiteIdColumnName, TableauSite.IdColumnName)}
from {_qh.QuoteTable(TableauSite.TableName)}
where {_qh.QuoteColumn(TableauSite.EnvironmentIdColumnName)} = @envId
  and {_qh.QuoteColumn(TableauSite.TableauSiteIdColumnName)} = any(@tableauSiteIds)";
        }

        public IList<TableauSiteIdToRmtSiteIdMapItem> Read(IDataReader reader)
        {
            var idsBySiteId = new Dictionary<int, long>();
            while (reader.Read())
            {
                idsBySiteId[reader.GetInt32(0)] = reader.GetInt64(1);
            }

            foreach (var item in _items)
            {
                item.RmtSiteId = idsBySiteId.TryGetValue(item.TableauSiteId, out var id) ? id : null;
            }

            return _items;
        }
    }
}
