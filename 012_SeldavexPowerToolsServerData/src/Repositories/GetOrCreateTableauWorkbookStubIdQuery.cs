/*
 * Builds a PostgreSQL command that adds a workbook stub for a site and content URL unless a
 * non-deleted one exists, then reads back the live row's Id and IsPopulated flag. SetupDbCommand
 * adds the parameters and the SQL, and Read takes the first row. The constructor rejects a
 * non-positive site id, an empty URL and a null query helper.
 */
using System;
using System.Data;
using System.Data.Common;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class GetOrCreateTableauWorkbookStubIdQuery : IDbQuery<StubUpsertResult>
    {
        private readonly IQueryHelper _queryHelper;
        private readonly long _siteId;
        private readonly string _contentUrl;

        public GetOrCreateTableauWorkbookStubIdQuery(IQueryHelper queryHelper, long siteId, string contentUrl)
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
INSERT INTO tableauworkbook ({_queryHelper.QuotedColumnList(nameof(TableauWorkbook.SiteId), nameof(TableauWorkbook.ContentUrl), nameof(TableauWorkbook.IsDeleted))})
VALUES (@siteId, @contentUrl, @isDeleted)
ON CONFLICT (""{nameof(TableauWorkbook.SiteId)}"", ""{nameof(TableauWorkbook.ContentUrl)}"")
WHERE ""{nameof(TableauWorkbook.IsDeleted)}"" = false
DO NOTHING;

SELECT *
    FROM {nameof(TableauWorkbook)} s
    WHERE s.""{nameof(TableauWorkbook.SiteId)}"" = @siteId
AND s.""{nameof(TableauWorkbook.ContentUrl)}"" = @contentUrl
AND ""{nameof(TableauWorkbook.IsDeleted)}"" = false;";
        }

        public StubUpsertResult Read(IDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            // Only Id and IsPopulated are read from the first row.
            if (reader.Read())
            {
                var id = reader.GetInt64("Id");
                var isPopulated = reader.GetBoolean("IsPopulated");
                return new StubUpsertResult(id, isPopulated);
            }

            // Thrown when no non-deleted workbook matches the site and URL after the insert step.
            throw new InvalidOperationException("No Tableau workbook ID was returned by the query");
        }
    }
}
