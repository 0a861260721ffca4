/*
 * Builds one SQL command that lists the incidents linked to a single chosen entity, then maps the
 * rows it returns into an IncidentListQueryResult. The caller sets one entity filter property and
 * may also set a DateRange. SetupDbCommand then validates the filters and writes the SQL text and
 * parameters into the command, and Read consumes the resulting data reader. Each filter adds one
 * or more SELECT statements that join Incident (alias i) through incident-context tables to the
 * entity, and these are combined with UNION. Every SELECT begins with the head built by bcn, so
 * all branches return the same nine columns whose names Read looks up through the shared
 * constants.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// Lists incidents from the database for the given entity.
    /// </summary>
    public class IncidentListQuery : IDbQuery<IncidentListQueryResult>
    {
        /// <summary>
        /// These column names appear both in the SELECT list built by bcn and in the lookups in
        /// Read, so renaming one side alone breaks reading.
        /// </summary>
        private const string COL_ID = "Id";
        private const string COL_TRIGGER = "Trigger";
        private const string COL_DESC = "Description";
        private const string COL_TYPE = "Type";
        private const string COL_SEVERITY = "Severity";
        /// <summary>
        /// The start timestamp is the column that the optional DateRange filter compares against,
        /// so incidents are selected by when they began.
        /// </summary>
        private const string COL_START = "StartTimestampUtc";
        /// <summary>
        /// The end timestamp can be NULL for an incident that is still open, which is why Read uses
        /// the nullable date accessor for it.
        /// </summary>
        private const string COL_END = "EndTimestampUtc";

        /// <summary>
        /// The name of the failed extract entity type column.
        /// </summary>
        private const string COL_FAILED_EXTRACT_ENTITY_TYPE = "FailedExtractEntityType";

        /// <summary>
        /// The name of the failed extract entity name column.
        /// </summary>
        private const string COL_FAILED_EXTRACT_ENTITY_NAME = "FailedExtractEntityName";

        /// <summary>
        /// Supplies all table and column quoting, so no identifier is written unquoted into the
        /// generated SQL.
        /// </summary>
        private readonly IQueryHelper _helper;

        /// <summary>
        /// GatewayRequest IDs to query by
        /// </summary>
        public List<long> GatewayRequestIds { get; } = new List<long>();

        /// <summary>
        /// Instantiates the query.
        /// </summary>
        public IncidentListQuery(IQueryHelper helper)
        {
            // The helper is kept for the lifetime of the query, and each SetupDbCommand and bcn
            // call uses it to produce quoted identifiers.
            _helper = helper.AgainstNull(nameof(helper));
        }

        /// <summary>
        /// Sets the VizQL session ID.
        /// </summary>
        public long? VizQLSessionId { get; set; }

        /// <summary>
        /// Sets the data query ID.
        /// </summary>
        public long? DataQueryId { get; set; }

        /// <summary>
        /// Sets the data query execution ID.
        /// </summary>
        public long? DataQueryExecutionId { get; set; }

        /// <summary>
        /// Sets the background job ID.
        /// </summary>
        public long? BackgroundJobId { get; set; }

        /// <summary>
        /// The ID of the workbook that contains events.
        /// </summary>
        public long? WorkbookId { get; set; }

        /// <summary>
        /// The ID of the view that contains events.
        /// </summary>
        public long? ViewId { get; set; }

        /// <summary>
        /// Sets the Hyper query execution ID.
        /// </summary>
        public Guid? HyperQueryExecutionId { get; set; }

        /// <summary>
        /// Gets or sets the id of a <see cref="Models.ServerMonitoring.TableauProcessStatusHistory"/> record associated
        /// with a process-down incident.
        /// </summary>
        public Guid? TableauProcessStatusHistoryId { get; set; }

        /// <summary>
        /// Sets the date range to query incidents that start within it, in addition to the entity ID filter.
        /// </summary>
        public DateRange? DateRange { get; set; }

        /// <inheritdoc />
        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            // The command is checked first because every later step writes parameters or text into
            // it.
            cmd.AgainstNull(nameof(cmd));

            // Validation runs before any parameter is added, so a query with no entity filter
            // throws InvalidOperationException and the command gets no parameters or text.
            ValidateParameters();

            // With no date range this stays empty, and each SELECT simply ends after its joins
            // without a WHERE clause.
            string dateFilterWhere = string.Empty;
            // Both bounds are added only once, and every UNION branch refers to the same @start
            // and @end parameters.
            if (DateRange.HasValue)
            {
                cmd.AddParameter("start", DateRange.Value.StartDate);
                cmd.AddParameter("end", DateRange.Value.EndDate);

                // Both bounds are inclusive. For example, with a range of 10:00 to 12:00,
                // incidents that start at exactly 10:00 or exactly 12:00 are both returned. Only
                // the start timestamp is tested, so an incident that starts inside the range and
                // ends after it is still included.
                dateFilterWhere = $"WHERE {_helper.QuoteColumnWithPrefix("i", COL_START)} >= @start AND {_helper.QuoteColumnWithPrefix("i", COL_START)} <= @end";
            }

            // The generated statement is plain SQL text rather than a stored procedure name.
            cmd.CommandType = CommandType.Text;

            // Each entry is one complete SELECT statement, and the entries are joined with UNION
            // at the end.
            var listOfSelectQueries = new List<string>();

            // The filters are tested in a fixed order and only the first one that is set is used.
            // For example, if both VizQLSessionId and ViewId are set, the view filter is ignored.
            if (VizQLSessionId.HasValue)
            {
                // Slow-view incidents whose gateway request belongs to the session. The session
                // match sits in the ON clause of the GatewayRequest join, so rows for other
                // sessions are dropped by the inner join.
                listOfSelectQueries.Add($"{bcn()}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(SlowViewIncidentContext))}{Environment.NewLine}" +
                    $"    ON {_helper.QuoteColumnWithPrefix("i", COL_ID)} = {_helper.QuoteColumnWithPrefix(nameof(SlowViewIncidentContext), nameof(SlowViewIncidentContext.IncidentId))}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(GatewayRequest))}{Environment.NewLine}" +
                    $"    ON {_helper.QuoteColumnWithPrefix(nameof(SlowViewIncidentContext), nameof(SlowViewIncidentContext.GatewayRequestId))} = {_helper.QuoteColumnWithPrefix(nameof(GatewayRequest), nameof(GatewayRequest.Id))}{Environment.NewLine}" +
                    $"    AND {_helper.QuoteColumnWithPrefix(nameof(GatewayRequest), nameof(GatewayRequest.VizQLSessionId))} = @sessionId{Environment.NewLine}" +
                    dateFilterWhere + Environment.NewLine);

                // Slow-query incidents reached indirectly, from the data query execution through
                // its gateway request to that request's VizQL session.
                listOfSelectQueries.Add($"{bcn()}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(SlowQueryIncidentContext))}{Environment.NewLine}" +
                    $"    ON {_helper.QuoteColumnWithPrefix("i", COL_ID)} = {_helper.QuoteColumnWithPrefix(nameof(SlowQueryIncidentContext), nameof(SlowQueryIncidentContext.IncidentId))}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(TableauDataQueryExecution))}{Environment.NewLine}" +
                    $"    ON {_helper.QuoteColumnWithPrefix(nameof(SlowQueryIncidentContext), nameof(SlowQueryIncidentContext.TableauDataQueryExecutionId))} = {_helper.QuoteColumnWithPrefix(nameof(TableauDataQueryExecution), nameof(TableauDataQueryExecution.Id))}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(GatewayRequest))}{Environment.NewLine}" +
                    $"    ON {_helper.QuoteColumnWithPrefix(nameof(TableauDataQueryExecution), nameof(TableauDataQueryExecution.GatewayRequestId))} = {_helper.QuoteColumnWithPrefix(nameof(GatewayRequest), nameof(GatewayRequest.Id))}{Environment.NewLine}" +
                    $"    AND {_helper.QuoteColumnWithPrefix(nameof(GatewayRequest), nameof(GatewayRequest.VizQLSessionId))} = @sessionId{Environment.NewLine}" +
                    dateFilterWhere + Environment.NewLine);

                // Slow-query incidents whose data query execution records the session itself,
                // without going through a gateway request. This covers executions that the
                // previous SELECT cannot reach through a gateway request.
                listOfSelectQueries.Add($"{bcn()}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(SlowQueryIncidentContext))}{Environment.NewLine}" +
                    $"    ON {_helper.QuoteColumnWithPrefix("i", COL_ID)} = {_helper.QuoteColumnWithPrefix(nameof(SlowQueryIncidentContext), nameof(SlowQueryIncidentContext.IncidentId))}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(TableauDataQueryExecution))}{Environment.NewLine}" +
                    $"    ON {_helper.QuoteColumnWithPrefix(nameof(SlowQueryIncidentContext), nameof(SlowQueryIncidentContext.TableauDataQueryExecutionId))} = {_helper.QuoteColumnWithPrefix(nameof(TableauDataQueryExecution), nameof(TableauDataQueryExecution.Id))}{Environment.NewLine}" +
                    $"    AND {_helper.QuoteColumnWithPrefix(nameof(TableauDataQueryExecution), nameof(TableauDataQueryExecution.VizQLSessionId))} = @sessionId{Environment.NewLine}" +
                    dateFilterWhere + Environment.NewLine);

                // hyper spooling incidents where the query was initiated by vizql session
                listOfSelectQueries.Add($"{bcn()}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(HyperSpoolingIncidentContext))} ON {_helper.QuoteColumnWithPrefix("i", COL_ID)} = {_helper.QuoteColumnWithPrefix(nameof(HyperSpoolingIncidentContext), nameof(HyperSpoolingIncidentContext.IncidentId))}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(HyperQueryExecution))}{Environment.NewLine}" +
                    $"    ON {_helper.QuoteColumnWithPrefix(nameof(HyperQueryExecution), nameof(HyperQueryExecution.Id))} = {_helper.QuoteColumnWithPrefix(nameof(HyperSpoolingIncidentContext), nameof(HyperSpoolingIncidentContext.HyperQueryExecutionId))}{Environment.NewLine}" +
                    $"AND {_helper.QuoteColumnWithPrefix(nameof(HyperQueryExecution), nameof(HyperQueryExecution.VizQLSessionId))} = @sessionId{Environment.NewLine}" +
                    dateFilterWhere + Environment.NewLine);

                // A single parameter serves all four session SELECTs because each of them compares
                // against @sessionId.
                cmd.AddParameter("sessionId", VizQLSessionId.Value);
            }
            else if (DataQueryId.HasValue)
            {
                // slow query incidents
                listOfSelectQueries.Add($"{bcn()}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(SlowQueryIncidentContext))}{Environment.NewLine}" +
                    $"  ON {_helper.QuoteColumnWithPrefix("i", COL_ID)} = {_helper.QuoteColumnWithPrefix(nameof(SlowQueryIncidentContext), nameof(SlowQueryIncidentContext.IncidentId))}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(TableauDataQueryExecution))}{Environment.NewLine}" +
                    $"  ON {_helper.QuoteColumnWithPrefix(nameof(TableauDataQueryExecution), nameof(TableauDataQueryExecution.Id))} = {_helper.QuoteColumnWithPrefix(nameof(SlowQueryIncidentContext), nameof(SlowQueryIncidentContext.TableauDataQueryExecutionId))}{Environment.NewLine}" +
                    $" AND {_helper.QuoteColumnWithPrefix(nameof(TableauDataQueryExecution), nameof(TableauDataQueryExecution.QueryId))} = @queryId{Environment.NewLine}" +
                    dateFilterWhere + Environment.NewLine);

                // The filter is on the execution's QueryId, so slow-query incidents from every
                // execution of that data query are returned.
                cmd.AddParameter("queryId", DataQueryId.Value);
            }
            else if (DataQueryExecutionId.HasValue)
            {
                // slow query incidents
                listOfSelectQueries.Add($"{bcn()}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(SlowQueryIncidentContext))} ON {_helper.QuoteColumnWithPrefix("i", COL_ID)} = {_helper.QuoteColumnWithPrefix(nameof(SlowQueryIncidentContext), nameof(SlowQueryIncidentContext.IncidentId))} AND {_helper.QuoteColumnWithPrefix(nameof(SlowQueryIncidentContext), nameof(SlowQueryIncidentContext.TableauDataQueryExecutionId))} = @queryExecId{Environment.NewLine}" +
                    dateFilterWhere + Environment.NewLine);

                // Only the context table is joined here, because the execution ID is stored
                // directly on SlowQueryIncidentContext.
                cmd.AddParameter("queryExecId", DataQueryExecutionId.Value);
            }
            else if (BackgroundJobId.HasValue)
            {
                // extract refreshes
                listOfSelectQueries.Add($"{bcn(_helper.QuoteColumnWithPrefix(nameof(ExtractRefresh), nameof(ExtractRefresh.TableauEntityType)), _helper.QuoteColumnWithPrefix(nameof(ExtractRefresh), nameof(ExtractRefresh.TableauEntityName)))}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(ExtractFailureIncidentContext))} ON {_helper.QuoteColumnWithPrefix("i", COL_ID)} = {_helper.QuoteColumnWithPrefix(nameof(ExtractFailureIncidentContext), nameof(ExtractFailureIncidentContext.IncidentId))}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(ExtractRefresh))} ON {_helper.QuoteColumnWithPrefix(nameof(ExtractFailureIncidentContext), nameof(ExtractFailureIncidentContext.ExtractRefreshId))} = {_helper.QuoteColumnWithPrefix(nameof(ExtractRefresh), nameof(ExtractRefresh.Id))} AND {_helper.QuoteColumnWithPrefix(nameof(ExtractRefresh), nameof(ExtractRefresh.JobId))} = @jobId{Environment.NewLine}" +
                    dateFilterWhere + Environment.NewLine);

                // hyper spooling incidents
                listOfSelectQueries.Add($"{bcn()}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(HyperSpoolingIncidentContext))} ON {_helper.QuoteColumnWithPrefix("i", COL_ID)} = {_helper.QuoteColumnWithPrefix(nameof(HyperSpoolingIncidentContext), nameof(HyperSpoolingIncidentContext.IncidentId))}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(HyperQueryExecution))}{Environment.NewLine}" +
                    $"    ON {_helper.QuoteColumnWithPrefix(nameof(HyperQueryExecution), nameof(HyperQueryExecution.Id))} = {_helper.QuoteColumnWithPrefix(nameof(HyperSpoolingIncidentContext), nameof(HyperSpoolingIncidentContext.HyperQueryExecutionId))}{Environment.NewLine}" +
                    $"AND {_helper.QuoteColumnWithPrefix(nameof(HyperQueryExecution), nameof(HyperQueryExecution.TableauBackgroundJobId))} = @jobId{Environment.NewLine}" +
                    dateFilterWhere + Environment.NewLine);

                // Both SELECTs share @jobId. Only the extract-failure SELECT passes ExtractRefresh
                // entity columns to bcn, so only those rows carry failed-extract details, while
                // the spooling rows get NULL in both extra columns.
                cmd.AddParameter("jobId", BackgroundJobId.Value);
            }
            else if (GatewayRequestIds.Any())
            {
                // slow view incidents
                listOfSelectQueries.Add($"{bcn()}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(SlowViewIncidentContext))} ON {_helper.QuoteColumnWithPrefix("i", COL_ID)} = {_helper.QuoteColumnWithPrefix(nameof(SlowViewIncidentContext), nameof(SlowViewIncidentContext.IncidentId))} AND {_helper.QuoteColumnWithPrefix(nameof(SlowViewIncidentContext), nameof(SlowViewIncidentContext.GatewayRequestId))} = ANY(@gatewayRequestIds){Environment.NewLine}" +
                    dateFilterWhere + Environment.NewLine);

                // slow query incidents
                listOfSelectQueries.Add($"{bcn()}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(SlowQueryIncidentContext))}{Environment.NewLine}" +
                    $"  ON {_helper.QuoteColumnWithPrefix("i", COL_ID)} = {_helper.QuoteColumnWithPrefix(nameof(SlowQueryIncidentContext), nameof(SlowQueryIncidentContext.IncidentId))}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(TableauDataQueryExecution))}{Environment.NewLine}" +
                    $"  ON {_helper.QuoteColumnWithPrefix(nameof(TableauDataQueryExecution), nameof(TableauDataQueryExecution.Id))} = {_helper.QuoteColumnWithPrefix(nameof(SlowQueryIncidentContext), nameof(SlowQueryIncidentContext.TableauDataQueryExecutionId))}{Environment.NewLine}" +
                    $"  AND {_helper.QuoteColumnWithPrefix(nameof(TableauDataQueryExecution), nameof(TableauDataQueryExecution.GatewayRequestId))} = ANY(@gatewayRequestIds){Environment.NewLine}" +
                    dateFilterWhere + Environment.NewLine);

                // hyper spooling incidents
                listOfSelectQueries.Add($"{bcn()}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(HyperSpoolingIncidentContext))} ON {_helper.QuoteColumnWithPrefix("i", COL_ID)} = {_helper.QuoteColumnWithPrefix(nameof(HyperSpoolingIncidentContext), nameof(HyperSpoolingIncidentContext.IncidentId))}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(HyperQueryExecution))}{Environment.NewLine}" +
                    $"    ON {_helper.QuoteColumnWithPrefix(nameof(HyperQueryExecution), nameof(HyperQueryExecution.Id))} = {_helper.QuoteColumnWithPrefix(nameof(HyperSpoolingIncidentContext), nameof(HyperSpoolingIncidentContext.HyperQueryExecutionId))}{Environment.NewLine}" +
                    $"AND {_helper.QuoteColumnWithPrefix(nameof(HyperQueryExecution), nameof(HyperQueryExecution.GatewayRequestId))} = ANY(@gatewayRequestIds){Environment.NewLine}" +
                    dateFilterWhere + Environment.NewLine);

                // there isn't an easy mechanism to add a list of parameters since they're typically used for making a list with
                // no direct reflection on the database level, but can use the lower-level functionality with a little extra work
                var npgsqlParameter = new Npgsql.NpgsqlParameter("gatewayRequestIds", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Integer) { Value = GatewayRequestIds };
                // The parameter is added directly to the command's parameter collection with an
                // array type, so one parameter carries the whole ID list. Each "=
                // ANY(@gatewayRequestIds)" then matches any element. For example, IDs [5, 9] match
                // rows whose gateway request ID is 5 or 9.
                cmd.Parameters.Add(npgsqlParameter);
            }
            else if (WorkbookId.HasValue)
            {
                // slow view incidents
                listOfSelectQueries.Add($"{bcn()}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(SlowViewIncidentContext))} ON {_helper.QuoteColumnWithPrefix("i", COL_ID)} = {_helper.QuoteColumnWithPrefix(nameof(SlowViewIncidentContext), nameof(SlowViewIncidentContext.IncidentId))}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(GatewayRequest))} ON {_helper.QuoteColumnWithPrefix(nameof(SlowViewIncidentContext), nameof(SlowViewIncidentContext.GatewayRequestId))} = {_helper.QuoteColumnWithPrefix(nameof(GatewayRequest), nameof(GatewayRequest.Id))}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(TableauView))} ON {_helper.QuoteColumnWithPrefix(nameof(GatewayRequest), nameof(GatewayRequest.TableauViewId))} = {_helper.QuoteColumnWithPrefix(nameof(TableauView), nameof(TableauView.Id))} AND {_helper.QuoteColumnWithPrefix(nameof(TableauView), nameof(TableauView.WorkbookId))} = @workbookId{Environment.NewLine}" +
                    dateFilterWhere + Environment.NewLine);

                // slow query incidents
                listOfSelectQueries.Add($"{bcn()}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(SlowQueryIncidentContext))} ON {_helper.QuoteColumnWithPrefix("i", COL_ID)} = {_helper.QuoteColumnWithPrefix(nameof(SlowQueryIncidentContext), nameof(SlowQueryIncidentContext.IncidentId))}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(TableauDataQueryExecution))}{Environment.NewLine}" +
                    $"  ON {_helper.QuoteColumnWithPrefix(nameof(TableauDataQueryExecution), nameof(TableauDataQueryExecution.Id))} = {_helper.QuoteColumnWithPrefix(nameof(SlowQueryIncidentContext), nameof(SlowQueryIncidentContext.TableauDataQueryExecutionId))}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(GatewayRequest))} ON {_helper.QuoteColumnWithPrefix(nameof(TableauDataQueryExecution), nameof(TableauDataQueryExecution.GatewayRequestId))} = {_helper.QuoteColumnWithPrefix(nameof(GatewayRequest), nameof(GatewayRequest.Id))}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(TableauView))} ON {_helper.QuoteColumnWithPrefix(nameof(GatewayRequest), nameof(GatewayRequest.TableauViewId))} = {_helper.QuoteColumnWithPrefix(nameof(TableauView), nameof(TableauView.Id))} AND {_helper.QuoteColumnWithPrefix(nameof(TableauView), nameof(TableauView.WorkbookId))} = @workbookId{Environment.NewLine}" +
                    dateFilterWhere + Environment.NewLine);

                // A workbook is reached through its views: each branch walks from the gateway
                // request to TableauView and filters on TableauView.WorkbookId, so incidents from
                // every view in the workbook are returned.
                cmd.AddParameter("workbookId", WorkbookId.Value);
            }
            else if (ViewId.HasValue)
            {
                // slow view incidents
                listOfSelectQueries.Add($"{bcn()}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(SlowViewIncidentContext))} ON {_helper.QuoteColumnWithPrefix("i", COL_ID)} = {_helper.QuoteColumnWithPrefix(nameof(SlowViewIncidentContext), nameof(SlowViewIncidentContext.IncidentId))}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(GatewayRequest))} ON {_helper.QuoteColumnWithPrefix(nameof(SlowViewIncidentContext), nameof(SlowViewIncidentContext.GatewayRequestId))} = {_helper.QuoteColumnWithPrefix(nameof(GatewayRequest), nameof(GatewayRequest.Id))} AND {_helper.QuoteColumnWithPrefix(nameof(GatewayRequest), nameof(GatewayRequest.TableauViewId))} = @viewId{Environment.NewLine}" +
                    dateFilterWhere + Environment.NewLine);

                // slow query incidents
                listOfSelectQueries.Add($"{bcn()}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(SlowQueryIncidentContext))} ON {_helper.QuoteColumnWithPrefix("i", COL_ID)} = {_helper.QuoteColumnWithPrefix(nameof(SlowQueryIncidentContext), nameof(SlowQueryIncidentContext.IncidentId))}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(TableauDataQueryExecution))}{Environment.NewLine}" +
                    $"  ON {_helper.QuoteColumnWithPrefix(nameof(TableauDataQueryExecution), nameof(TableauDataQueryExecution.Id))} = {_helper.QuoteColumnWithPrefix(nameof(SlowQueryIncidentContext), nameof(SlowQueryIncidentContext.TableauDataQueryExecutionId))}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(GatewayRequest))} ON {_helper.QuoteColumnWithPrefix(nameof(TableauDataQueryExecution), nameof(TableauDataQueryExecution.GatewayRequestId))} = {_helper.QuoteColumnWithPrefix(nameof(GatewayRequest), nameof(GatewayRequest.Id))} AND {_helper.QuoteColumnWithPrefix(nameof(GatewayRequest), nameof(GatewayRequest.TableauViewId))} = @viewId{Environment.NewLine}" +
                    dateFilterWhere + Environment.NewLine);

                // The view ID is stored on GatewayRequest, so this branch filters on
                // GatewayRequest.TableauViewId directly and does not join TableauView.
                cmd.AddParameter("viewId", ViewId.Value);
            }
            else if (HyperQueryExecutionId.HasValue)
            {
                // HyperQueryExecution is joined here only to compare its Id with the parameter,
                // and only spooling incidents are returned for this filter.
                listOfSelectQueries.Add($"{bcn()}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(HyperSpoolingIncidentContext))} ON {_helper.QuoteColumnWithPrefix("i", COL_ID)} = {_helper.QuoteColumnWithPrefix(nameof(HyperSpoolingIncidentContext), nameof(HyperSpoolingIncidentContext.IncidentId))}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(HyperQueryExecution))}{Environment.NewLine}" +
                    $"    ON {_helper.QuoteColumnWithPrefix(nameof(HyperQueryExecution), nameof(HyperQueryExecution.Id))} = {_helper.QuoteColumnWithPrefix(nameof(HyperSpoolingIncidentContext), nameof(HyperSpoolingIncidentContext.HyperQueryExecutionId))}{Environment.NewLine}" +
                    $"AND {_helper.QuoteColumnWithPrefix(nameof(HyperQueryExecution), nameof(HyperQueryExecution.Id))} = @hyper_query_id{Environment.NewLine}" +
                    dateFilterWhere + Environment.NewLine);

                // The parameter name uses an underscore, matching the @hyper_query_id placeholder
                // in the SELECT above.
                cmd.AddParameter("hyper_query_id", HyperQueryExecutionId);
            }
            else if (TableauProcessStatusHistoryId.HasValue)
            {
                // The status-history ID is stored on the process-down context row, so a single
                // join with the filter in its ON clause is enough.
                listOfSelectQueries.Add($"{bcn()}{Environment.NewLine}" +
                    $"JOIN {_helper.QuoteTable(nameof(ProcessDownIncidentContext))} ON {_helper.QuoteColumnWithPrefix("i", COL_ID)} = {_helper.QuoteColumnWithPrefix(nameof(ProcessDownIncidentContext), nameof(ProcessDownIncidentContext.IncidentId))} AND {_helper.QuoteColumnWithPrefix(nameof(ProcessDownIncidentContext), nameof(ProcessDownIncidentContext.TableauProcessStatusHistoryId))} = @statusHistoryId" + Environment.NewLine +
                    dateFilterWhere + Environment.NewLine);

                // This is the last filter in the chain, so it is used only when every earlier
                // filter is unset.
                cmd.AddParameter("statusHistoryId", TableauProcessStatusHistoryId.Value);
            }

            // Validation guarantees that at least one filter is set, and each branch adds at least
            // one SELECT, so the text is never empty. A single SELECT gets no UNION. UNION drops
            // identical rows, so an incident reached by two join paths with the same column values
            // is returned once.
            cmd.CommandText = string.Join("\nUNION\n", listOfSelectQueries);
        }

        /// <summary>
        /// This check is the only guard that stops SetupDbCommand from producing an empty command
        /// text.
        /// </summary>
        private void ValidateParameters()
        {
            // Any one of the nine filters is enough to pass. An empty GatewayRequestIds list
            // counts as unset, because Any() returns false for it.
            if (VizQLSessionId.HasValue || DataQueryId.HasValue || DataQueryExecutionId.HasValue || GatewayRequestIds.Any() ||
                BackgroundJobId.HasValue || WorkbookId.HasValue || ViewId.HasValue || HyperQueryExecutionId.HasValue || 
                TableauProcessStatusHistoryId.HasValue)
            {
                // The method returns without checking whether more than one filter is set, because
                // the branch order in SetupDbCommand already decides which filter is used.
                return;
            }

            // This is reached only when no filter is set.
            throw new InvalidOperationException("Must provide an entity ID filter.");
        }

        /// <inheritdoc />
        public IncidentListQueryResult Read(IDataReader reader)
        {
            // The reader is checked before use because the loop below reads from it directly.
            reader.AgainstNull(nameof(reader));

            // The items are collected into a list, and an empty result set produces an empty list
            // rather than null.
            var items = new List<IIncidentListItem>();

            // Each row read corresponds to one row of the unioned SELECT, in whatever order the
            // database returns them.
            while (reader.Read())
            {
                // Columns are read by name rather than position. The Type and Severity lookups use
                // nameof on the interface properties, which produce the same strings as COL_TYPE
                // and COL_SEVERITY. The two failed-extract columns are NULL except in the
                // extract-failure branch. ListItem builds FailedExtractRefresh only when the type
                // is present and the name is non-empty.
                var item = new IncidentListQueryResult.ListItem(reader.GetInt64(COL_ID),
                                                                reader.GetString(COL_TRIGGER),
                                                                reader.GetString(COL_DESC),
                                                                reader.GetEnumValue<IncidentType>(nameof(IIncidentListItem.Type)),
                                                                reader.GetEnumValue<IncidentSeverity>(nameof(IIncidentListItem.Severity)),
                                                                reader.GetDateTimeUtc(COL_START),
                                                                reader.GetNullableDateTimeUtc(COL_END),
                                                                reader.GetNullableEnumValue<Common.Models.ExtractRefreshEntityType>(COL_FAILED_EXTRACT_ENTITY_TYPE),
                                                                reader.GetString(COL_FAILED_EXTRACT_ENTITY_NAME));
                // Items are kept in reader order, and no sorting or de-duplication happens on the
                // client side.
                items.Add(item);
            }

            // The result wraps the same list instance that was filled above.
            return new IncidentListQueryResult(items);
        }

        /// <summary>
        /// Returns the shared SELECT head. It lists the seven incident columns, then two extra
        /// columns aliased as the failed-extract type and name, all read from Incident aliased as
        /// i.
        /// </summary>
        private string bcn(string? failedExtractEntityTypeColumnName = null, string? failedExtractEntityNameColumnName = null)
        {
            // beginning of common part of select
            failedExtractEntityTypeColumnName ??= "null";
            // Each ??= replaces an argument only when it is null, so callers that pass nothing get
            // the SQL literal null. Callers that pass quoted column expressions get real values in
            // that output column.
            failedExtractEntityNameColumnName ??= "null";

            // Every UNION branch must return the same number and order of columns, and building
            // this head in one place keeps them aligned. The "i" alias declared here is why every
            // join condition and the date filter quote columns with the "i" prefix. The two
            // aliases are written unquoted, so their exact spelling must match what Read asks for.
            return $"SELECT {_helper.QuotedColumnListWithPrefix("i", new[] { COL_ID, COL_TRIGGER, COL_DESC, COL_TYPE, COL_SEVERITY, COL_START, COL_END })},{Environment.NewLine}" +
                    $"                                 {failedExtractEntityTypeColumnName} as {COL_FAILED_EXTRACT_ENTITY_TYPE},{Environment.NewLine}" +
                    $"                                 {failedExtractEntityNameColumnName} as {COL_FAILED_EXTRACT_ENTITY_NAME}{Environment.NewLine}" +
                    $"                          FROM {_helper.QuoteTable(nameof(Incident))} i";
        }
    }
}
