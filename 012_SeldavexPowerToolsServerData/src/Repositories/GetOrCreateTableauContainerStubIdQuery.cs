/*
 * Builds one PostgreSQL command that inserts a container stub row or updates the existing one,
 * then reads back the row's Id and IsPopulated flag. The constructor stores the site, container
 * type, luid and an optional name. SetupDbCommand must be called before Read, because it adds the
 * parameters and writes the SQL whose result Read expects. A conflict on site and luid turns the
 * insert into an update. That update clears IsDeleted and, only when a name was given, overwrites
 * the name. The follow-up SELECT finds the row by the same site and luid, whether it was inserted
 * or updated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class GetOrCreateTableauContainerStubIdQuery : IDbQuery<StubUpsertResult>
    {

        private readonly IQueryHelper _queryHelper;
        private readonly long _siteId;
        private readonly TableauContainerType _type;
        private readonly Guid _containerLuid;
        private readonly string _name;

        public GetOrCreateTableauContainerStubIdQuery(IQueryHelper queryHelper, long siteId, TableauContainerType type, Guid containerLuid, string name)
        {
            // Site ids must be positive. The name may be null, and the luid is not checked.
            Guard.AgainstNumbersLessThanOrEqualToZero(siteId, "siteId");

            _queryHelper = Guard.AgainstNull(queryHelper, nameof(queryHelper));
            _siteId = siteId;
            _type = type;
            _containerLuid = containerLuid;
            _name = name;
        }

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            Guard.AgainstNull(cmd, nameof(cmd));

            cmd.AddParameter("siteId", _siteId);
            // The enum is sent as a byte, so the Type column stores its numeric value.
            cmd.AddParameter("type", (byte)_type);
            cmd.AddParameter("luid", _containerLuid);
            cmd.AddParameter("isDeleted", false);
            // The column list and the parameter list must stay in the same order. The name column
            // and @name are appended together below.
            var cols = new List<string>(capacity: 4) { nameof(TableauContainer.SiteId), nameof(TableauContainer.Type), nameof(TableauContainer.TableauContainerLuid), nameof(TableauContainer.IsDeleted) };

            var paramaList = "@siteId, @type, @luid, @isDeleted";
            var optionalSet = string.Empty;
            if (_name != null)
            {
                cols.Add(nameof(TableauContainer.Name));
                cmd.AddParameter("name", _name);
                paramaList += ", @name";

                // EXCLUDED is PostgreSQL's name for the row that failed to insert. This sets the
                // existing row's name to the new value. When _name is null this clause stays
                // empty, so an existing name is kept.
                optionalSet = ", " + _queryHelper.QuoteColumn(nameof(TableauContainer.Name)) + " = EXCLUDED.\"" + nameof(TableauContainer.Name) + "\"";
            }

            // We also ensure that the IsDeleted column is set to False,
            // because it may have previously been flagged as deleted
            cmd.CommandText = $@"
INSERT INTO {_queryHelper.QuoteTable("TableauContainer")} ({_queryHelper.QuotedColumnList(cols)})
VALUES ({paramaList})
ON CONFLICT ({_queryHelper.QuotedColumnList(nameof(TableauContainer.SiteId))}, {_queryHelper.QuotedColumnList(nameof(TableauContainer.TableauContainerLuid))})
DO UPDATE
SET {_queryHelper.QuoteColumn(nameof(TableauContainer.IsDeleted))} = EXCLUDED.""{nameof(TableauContainer.IsDeleted)}""
{optionalSet};

select {_queryHelper.QuotedColumnList("Id", "IsPopulated")}
from {_queryHelper.QuoteTable("TableauContainer")}
where {_queryHelper.QuoteColumn(nameof(TableauContainer.SiteId))} = @siteId
AND  {_queryHelper.QuoteColumn(nameof(TableauContainer.TableauContainerLuid))} = @luid";
        }

        public StubUpsertResult Read(IDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            // Only the first row is read. It comes from the SELECT that follows the upsert.
            if (reader.Read())
            {
                var id = reader.GetInt64("Id");
                var isPopulated = reader.GetBoolean("IsPopulated");
                return new StubUpsertResult(id, isPopulated);
            }

            // Reached when the SELECT returns no row for the site and luid.
            throw new InvalidOperationException("No Tableau container ID was returned by the query.");
        }
    }
}
