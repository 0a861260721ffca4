/*
 * Finds the extract-refresh entities whose background jobs ran longest in one environment,
 * optionally limited to one site. SetupDbCommand builds a CTE of jobs joined to their refresh
 * rows, takes each entity's maximum duration, and joins back to find the lowest job id with that
 * maximum. It returns entities slowest first, ties broken by that id, capped at maxCount rows
 * through the helper's limit clause. Read maps each row to a SlowExtractRefreshItem in the order
 * the database returned.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public class SlowExtractRefreshQuery : IDbQuery<IList<ISlowExtractRefreshItem>>
    {
        /// <summary>
        /// Result column aliases that the SQL assigns and Read looks up; both sides depend on these
        /// names matching.
        /// </summary>
        private const string MAXIMUM_MILLISECONDS_COLUMN = "MaximumMilliseconds";
        private const string MAXIMUM_MILLISECONDS_ID_COLUMN = "MaximumMillisecondsId";
        private const string MAXMILLI_ALIAS = "MM";
        private const string SERVER_ALIAS = "S";
        private const string BACKGROUND_JOB_ALIAS = "BGJB";
        private const string REFRESH_ALIAS = "ER";
        private const string CTE_ALIAS = "CTE";

        private readonly IQueryHelper _helper;
        private readonly int _environmentId;
        private readonly long? _siteId;
        private readonly int _maxCount;

        public SlowExtractRefreshQuery(IQueryHelper helper, int environmentId, long? siteId, int maxCount)
        {
            if (helper == null)
            {
                throw new ArgumentNullException(nameof(helper));
            }

            _helper = helper;
            _environmentId = environmentId;
            _siteId = siteId;
            _maxCount = maxCount;
        }

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            if (cmd == null)
            {
                throw new ArgumentNullException(nameof(cmd));

            }

            cmd.CommandType = CommandType.Text;

            // Anonymous objects hold the pre-quoted table, alias and column names so that the SQL
            // template below only interpolates them.
            var bkgJobTable = new
            {
                Id = _helper.QuoteColumnWithPrefix(BACKGROUND_JOB_ALIAS, "Id"),
                Table = _helper.QuoteTable("TableauBackgroundJob"),
                Alias = _helper.QuoteTable(BACKGROUND_JOB_ALIAS),
                Duration = _helper.QuoteColumnWithPrefix(BACKGROUND_JOB_ALIAS, "Duration"),
                Type = _helper.QuoteColumnWithPrefix(BACKGROUND_JOB_ALIAS, "Type"),
                EnvironmentId = _helper.QuoteColumnWithPrefix(BACKGROUND_JOB_ALIAS, "EnvironmentId"),
                SiteId = _helper.QuoteColumnWithPrefix(BACKGROUND_JOB_ALIAS, "SiteId"),
            };
            var refreshTable = new
            {
                Table = _helper.QuoteTable("ExtractRefresh"),
                Alias = _helper.QuoteTable(REFRESH_ALIAS),
                TableauEntityId = _helper.QuoteColumnWithPrefix(REFRESH_ALIAS, "TableauEntityId"),
                TableauEntityName = _helper.QuoteColumnWithPrefix(REFRESH_ALIAS, "TableauEntityName"),
                TableauEntityType = _helper.QuoteColumnWithPrefix(REFRESH_ALIAS, "TableauEntityType"),
                JobId = _helper.QuoteColumnWithPrefix(REFRESH_ALIAS, "JobId"),
            };

            var maxmilliTable = new
            {
                Alias = _helper.QuoteTable(MAXMILLI_ALIAS),
                TableauEntityId = _helper.QuoteColumnWithPrefix(MAXMILLI_ALIAS, "TableauEntityId"),
                TableauEntityName = _helper.QuoteColumnWithPrefix(MAXMILLI_ALIAS, "TableauEntityName"),
                TableauEntityType = _helper.QuoteColumnWithPrefix(MAXMILLI_ALIAS, "TableauEntityType"),
                MaxMilliseconds = _helper.QuoteColumnWithPrefix(MAXMILLI_ALIAS, MAXIMUM_MILLISECONDS_COLUMN ),
                NoPrefix = new
                {
                    MaxMillisecondsId = _helper.QuoteColumn(MAXIMUM_MILLISECONDS_ID_COLUMN),
                    MaxMilliseconds = _helper.QuoteColumn(MAXIMUM_MILLISECONDS_COLUMN),
                }
            };

            var cteTable = new
            {
                Table = _helper.QuoteTable(CTE_ALIAS),
                Id = _helper.QuoteColumnWithPrefix(CTE_ALIAS, "Id"),
                Duration = _helper.QuoteColumnWithPrefix(CTE_ALIAS, "Duration"),
                EnvironmentId = _helper.QuoteColumnWithPrefix(CTE_ALIAS, "EnvironmentId"),
                TableauEntityId = _helper.QuoteColumnWithPrefix(CTE_ALIAS, "TableauEntityId"),
                TableauEntityName = _helper.QuoteColumnWithPrefix(CTE_ALIAS, "TableauEntityName"),
                TableauEntityType = _helper.QuoteColumnWithPrefix(CTE_ALIAS, "TableauEntityType"),
            };


            // Joins background jobs to their refresh rows once, so both queries below read from
            // the same set. A null siteId matches every site. The environment filter is applied
            // later, in both the inner and the outer query.
            var cteSql = $@"
{_helper.CteWithRecursiveKeyword()} {cteTable.Table} AS (
    SELECT
        {bkgJobTable.Id},
        {bkgJobTable.Duration},
        {bkgJobTable.EnvironmentId},
        {refreshTable.TableauEntityId},
        {refreshTable.TableauEntityName},
        {refreshTable.TableauEntityType},
        {bkgJobTable.SiteId}
    FROM {bkgJobTable.Table} {bkgJobTable.Alias}
    JOIN {refreshTable.Table} {refreshTable.Alias} ON {bkgJobTable.Id} = {refreshTable.JobId}
   WHERE (@siteId is null OR {bkgJobTable.SiteId} = @siteId)
)";

            // The subquery takes each entity's maximum duration within the environment. The join
            // keeps the CTE rows of that entity whose duration equals the maximum, and MIN picks
            // one job id among them. For example, jobs 101 at 5000 ms and 102 and 103 at 9000 ms
            // give 9000 and id 102. The outer environment filter is needed because the join
            // matches only on duration and entity keys, so a job from another environment with the
            // same entity and duration would otherwise join.
            cmd.CommandText = $@"{cteSql}
SELECT MIN({cteTable.Id}) AS {maxmilliTable.NoPrefix.MaxMillisecondsId},
    {maxmilliTable.TableauEntityId},
        {maxmilliTable.TableauEntityName},
        {maxmilliTable.TableauEntityType},
        {maxmilliTable.MaxMilliseconds}
FROM {cteTable.Table}
JOIN
    (SELECT {cteTable.TableauEntityId},
           {cteTable.TableauEntityName},
           {cteTable.TableauEntityType},
           MAX({cteTable.Duration}) AS {maxmilliTable.NoPrefix.MaxMilliseconds}
    FROM {cteTable.Table}
    WHERE {cteTable.EnvironmentId} = @envId
    GROUP BY {cteTable.TableauEntityId},
             {cteTable.TableauEntityName},
             {cteTable.TableauEntityType})
        {maxmilliTable.Alias}
ON {cteTable.Duration} = {maxmilliTable.NoPrefix.MaxMilliseconds}
    AND {cteTable.TableauEntityId} = {maxmilliTable.TableauEntityId}
    AND {cteTable.TableauEntityName} = {maxmilliTable.TableauEntityName}
    AND {cteTable.TableauEntityType} = {maxmilliTable.TableauEntityType}
WHERE {cteTable.EnvironmentId} = @envId
GROUP BY {maxmilliTable.TableauEntityId},
        {maxmilliTable.TableauEntityName},
        {maxmilliTable.TableauEntityType}, {maxmilliTable.NoPrefix.MaxMilliseconds}
ORDER BY {maxmilliTable.NoPrefix.MaxMilliseconds} DESC,
         {maxmilliTable.NoPrefix.MaxMillisecondsId}
{_helper.Limit(_maxCount)}";

            cmd.AddParameter("envId", _environmentId);
            // The siteId parameter is given an explicit Int64 type, since a null siteId carries no
            // value to take a type from.
            cmd.AddParameter("siteId", _siteId, DbType.Int64);
        }

        public IList<ISlowExtractRefreshItem> Read(IDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));

            }

            var results = new List<ISlowExtractRefreshItem>();

            while (reader.Read())
            {
                var tableauEntityId = reader.GetInt64("TableauEntityId");
                var tableauEntityName = reader.GetString("TableauEntityName");
                // The stored integer is cast to ExtractRefreshEntityType; a C# enum cast accepts
                // any integer, even one outside the defined members.
                var tableauEntityType = reader.GetInt32("TableauEntityType");
                // The maximum duration column holds milliseconds and is read as a TimeSpan.
                var maximumDuration = reader.GetTimeSpanFromMilliseconds(MAXIMUM_MILLISECONDS_COLUMN);
                var maximumMillisecondsId = reader.GetInt64(MAXIMUM_MILLISECONDS_ID_COLUMN);

                var item = new SlowExtractRefreshItem(tableauEntityId, tableauEntityName, (ExtractRefreshEntityType)tableauEntityType, maximumDuration, maximumMillisecondsId);
                results.Add(item);
            }

            return results;
        }
    }
}
