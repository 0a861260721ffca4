/*
 * Builds a PostgreSQL command that adds a site stub for an environment and content URL unless a
 * non-deleted one exists, then reads back the live row's Id and IsPopulated flag. SetupDbCommand
 * adds the parameters and the SQL, and Read consumes the first result row. Site URLs are matched
 * case-insensitively, both in the conflict check and in the lookup.
 */
using System;
using System.Data;
using System.Data.Common;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class GetOrCreateTableauSiteStubIdQuery : IDbQuery<StubUpsertResult>
    {
        private readonly IQueryHelper _queryHelper;
        private readonly int _environmentId;
        private readonly string _contentUrl;

        public GetOrCreateTableauSiteStubIdQuery(IQueryHelper queryHelper, int environmentId, string contentUrl)
        {
            Guard.AgainstNumbersLessThanOrEqualToZero(environmentId, "environmentId");
            // Only null is rejected here, so an empty content URL is accepted, unlike the other
            // stub queries.
            if (contentUrl == null)
            {
                throw new ArgumentNullException(nameof(contentUrl));
            }

            _queryHelper = queryHelper ?? throw new ArgumentNullException(nameof(queryHelper));
            _environmentId = environmentId;
            _contentUrl = contentUrl;
        }

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            if (cmd == null)
            {
                throw new ArgumentNullException(nameof(cmd));
            }

            cmd.AddParameter("envId", _environmentId);
            cmd.AddParameter("contentUrl", _contentUrl);
            cmd.AddParameter("isDeleted", false);

            // We also ensure that the IsDeleted column is set to False,
            // because it may have previously been flagged as deleted
            cmd.CommandText = $@"
INSERT INTO tableausite ({_queryHelper.QuotedColumnList(nameof(TableauSite.EnvironmentId), nameof(TableauSite.ContentUrl), nameof(TableauSite.IsDeleted))})
VALUES (@envId, @contentUrl, @isDeleted)
ON CONFLICT (""{nameof(TableauSite.EnvironmentId)}"", lower(""{nameof(TableauSite.ContentUrl)}""))
WHERE ""{nameof(TableauSite.IsDeleted)}"" = false
DO NOTHING;

SELECT *
    FROM {nameof(TableauSite)} s
    WHERE s.""{nameof(TableauSite.EnvironmentId)}"" = @envId
AND lower(s.""{nameof(TableauSite.ContentUrl)}"") = lower(@contentUrl)
AND ""{nameof(TableauSite.IsDeleted)}"" = false;";
        }

        public StubUpsertResult Read(IDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            // Only the first row is used, and only its Id and IsPopulated columns are read.
            if (reader.Read())
            {
                var id = reader.GetInt64("Id");
                var isPopulated = reader.GetBoolean("IsPopulated");
                return new StubUpsertResult(id, isPopulated);
            }

            // Thrown when no non-deleted site matches the environment and URL after the insert
            // step.
            throw new InvalidOperationException("No Tableau site ID was returned by the query");
        }
    }
}
