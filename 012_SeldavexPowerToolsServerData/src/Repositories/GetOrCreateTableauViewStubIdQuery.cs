/*
 * Builds a PostgreSQL command that adds a view stub for a workbook and content URL unless a
 * non-deleted one exists, then reads back the live row's Id and IsPopulated flag. The row also
 * stores a view segment taken from the content URL, worked out through the TableauView model.
 * SetupDbCommand adds the parameters and the SQL, and Read turns the first result row into a
 * StubUpsertResult.
 */
using System;
using System.Data;
using System.Data.Common;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class GetOrCreateTableauViewStubIdQuery : IDbQuery<StubUpsertResult>
    {
        private readonly IQueryHelper _queryHelper;
        private readonly long _workbookId;
        private readonly string _contentUrl;

        public GetOrCreateTableauViewStubIdQuery(IQueryHelper queryHelper, long workbookId, string contentUrl)
        {
            // Workbook ids must be positive and the content URL must be non-empty.
            Guard.AgainstNumbersLessThanOrEqualToZero(workbookId, "workbookId");
            if (string.IsNullOrEmpty(contentUrl))
            {
                throw new ArgumentNullOrEmptyException(nameof(contentUrl));
            }

            _queryHelper = queryHelper ?? throw new ArgumentNullException(nameof(queryHelper));
            _workbookId = workbookId;
            _contentUrl = contentUrl;
        }

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            if (cmd == null)
            {
                throw new ArgumentNullException(nameof(cmd));
            }

            cmd.AddParameter("wbId", _workbookId);
            cmd.AddParameter("contentUrl", _contentUrl);
            cmd.AddParameter("isDeleted", false);
            // A throwaway TableauView is built only to read its ContentUrlViewSegment. This way
            // the stored segment is derived from the URL by the model's own logic.
            cmd.AddParameter("contentUrlViewSegment", new TableauView { ContentUrl = _contentUrl }.ContentUrlViewSegment);

            // We also ensure that the IsDeleted column is set to False,
            // because it may have previously been flagged as deleted
            cmd.CommandText = $@"
INSERT INTO tableauview ({_queryHelper.QuotedColumnList(nameof(TableauView.WorkbookId), nameof(TableauView.ContentUrl), nameof(TableauView.IsDeleted), nameof(TableauView.ContentUrlViewSegment))})
VALUES (@wbId, @contentUrl, @isDeleted, @contentUrlViewSegment)
ON CONFLICT (""{nameof(TableauView.WorkbookId)}"", ""{nameof(TableauView.ContentUrl)}"")
WHERE ""{nameof(TableauView.IsDeleted)}"" = false
DO NOTHING;

SELECT *
    FROM {nameof(TableauView)} s
    WHERE s.""{nameof(TableauView.WorkbookId)}"" = @wbId
AND s.""{nameof(TableauView.ContentUrl)}"" = @contentUrl
AND ""{nameof(TableauView.IsDeleted)}"" = false;";
        }

        public StubUpsertResult Read(IDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            // Reads only the first returned row, taking its Id and IsPopulated columns.
            if (reader.Read())
            {
                var id = reader.GetInt64("Id");
                var isPopulated = reader.GetBoolean("IsPopulated");
                return new StubUpsertResult(id, isPopulated);
            }

            // Thrown when no non-deleted view matches the workbook and URL after the insert step.
            throw new InvalidOperationException("No Tableau view ID was returned by the query");
        }
    }
}
