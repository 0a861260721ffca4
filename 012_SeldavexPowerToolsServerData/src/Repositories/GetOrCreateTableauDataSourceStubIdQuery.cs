/*
 * Builds a PostgreSQL command that adds a data source stub for a site and content URL unless a
 * non-deleted one exists, then selects the matching non-deleted row. SetupDbCommand adds the
 * parameters and the SQL text, and Read turns the first returned row into its Id and IsPopulated
 * flag. The constructor rejects a non-positive site id, an empty content URL and a null query
 * helper.
 */
using System;
using System.Data;
using System.Data.Common;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class GetOrCreateTableauDataSourceStubIdQuery : IDbQuery<StubUpsertResult>
    {
        private readonly IQueryHelper _queryHelper;
        private readonly long _siteId;
        private readonly string _contentUrl;

        public GetOrCreateTableauDataSourceStubIdQuery(IQueryHelper queryHelper, long siteId, string contentUrl)
        {
            Guard.AgainstNumbersLessThanOrEqualToZero(siteId, "siteId");
            if (string.IsNullOrEmpty(contentUrl))
            {
                throw new ArgumentNullOrEmptyException(nameof(contentUrl));
            }

            _queryHelper = queryHelper ?? throw new ArgumentNullException(nameof(queryHelper));
            _siteId = siteId;
            _contentUrl = contentUrl;
        }

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            if (cmd == null)
            {
                throw new ArgumentNullException(nameof(cmd));
            }

            cmd.AddParameter("siteId", _siteId);
            cmd.AddParameter("contentUrl", _contentUrl);
            cmd.AddParameter("isDeleted", false);

            // We also ensure that the IsDeleted column is set to False,
            // because it may have previously been flagged as deleted
            cmd.CommandText = $@"
INSERT INTO tableaudatasource ({_queryHelper.QuotedColumnList(nameof(TableauDataSource.TableauSiteId), nameof(TableauDataSource.ContentUrl), nameof(TableauContainer.IsDeleted))})
VALUES (@siteId, @contentUrl, @isDeleted)
ON CONFLICT (""{nameof(TableauDataSource.TableauSiteId)}"", ""{nameof(TableauDataSource.ContentUrl)}"")
WHERE ""{nameof(TableauDataSource.IsDeleted)}"" = false
DO NOTHING;

SELECT *
    FROM {nameof(TableauDataSource)} s
    WHERE s.""{nameof(TableauDataSource.TableauSiteId)}"" = @siteId
AND s.""{nameof(TableauDataSource.ContentUrl)}"" = @contentUrl
AND ""{nameof(TableauDataSource.IsDeleted)}"" = false;";
        }

        public StubUpsertResult Read(IDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            // SELECT * returns every column, but only Id and IsPopulated are read from the first
            // row.
            if (reader.Read())
            {
                var id = reader.GetInt64("Id");
                var isPopulated = reader.GetBoolean("IsPopulated");
                return new StubUpsertResult(id, isPopulated);
            }

            // Thrown when no non-deleted data source matches the site and URL after the insert
            // step.
            throw new InvalidOperationException("No Tableau data source ID was returned by the query");
        }
    }
}
