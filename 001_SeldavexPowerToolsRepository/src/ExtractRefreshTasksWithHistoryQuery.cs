using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Linq;
using System.Text;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;
using Seldavex.PowerTools.Server.Common.Models;
using Npgsql;

namespace Seldavex.PowerTools.Repository
{
    /// <summary>
    /// Get all the extract refresh tasks with its history from the provided IDs.
    /// </summary>
    /// <remarks>
    /// This is used for reading tableau repository directly, which means, the task ids here corresponding to the id in the PowerTool db - tasks table.
    /// </remarks>
    public class ExtractRefreshTasksWithHistoryQuery : IDbQuery<List<ExtractRefreshTasksWithHistoryQuery.Task>>
    {
        /// <summary>
        /// Filled once per process with the server's text values for the extract refresh job types,
        /// then bound as a varchar array.
        /// </summary>
        private static readonly string[] _taskTypes;

        static ExtractRefreshTasksWithHistoryQuery()
        {
            // turn into a string since npgsql does not handle c# enum. 
            // npgsql ef core provider is capable of handling enumerable. so this is flexible and can support any types.
            _taskTypes = TableauBackgroundJobTypeGroups.RefreshExtract.Select(x =>
                x.GetCorrespondingTableauBackgroundTaskType().GetSeldavexValue()).ToArray();
        }

        /// <summary>
        /// Gets or sets the task IDs to read. When empty, all extract refresh tasks are read.
        /// </summary>
        public HashSet<int> TaskIds { get; set; } = new HashSet<int>();

        /// <summary>
        /// Sets the text and parameters on the given command. The parameters are Npgsql specific,
        /// so the command must belong to an Npgsql connection.
        /// </summary>
        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            cmd.CommandType = CommandType.Text;
            if (TaskIds.Count > 0)
            {
                cmd.Parameters.Add(new NpgsqlParameter("taskIds", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Integer) { Value = TaskIds });
            }
            cmd.Parameters.Add(new NpgsqlParameter("taskTypes", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Varchar) { Value = _taskTypes });

            // The filter fragments are added only when TaskIds is non-empty. That matches the
            // parameter being added only then, so @taskIds never appears in the text without a
            // bound value.
            var t = TaskIds.Count > 0 ? @"and t.id = any(@taskIds)" : string.Empty;
            var h = TaskIds.Count > 0 ? @"and ht.task_id = any(@taskIds)" : string.Empty;

            // The final order by id, __source_table and updated_at is what Read depends on. It
            // keeps each task's rows together, puts the live tasks row (source 0) ahead of the
            // history rows (source 1), and leaves history in time order. Changing the sort breaks
            // the grouping in Read.
            cmd.CommandText = $@"
with __t as (
    select t.id,
           t.luid,
           t.schedule_id,
           s.luid as schedule_luid,
           t.created_at,
           t.updated_at,
           t.state,
           st.id as site_id,
           st.luid as site_luid,
           st.url_namespace as site_content_url,
           wb.id as workbook_id,
           wb.luid as workbook_luid,
           wb.repository_url as workbook_content_url,
           ds.id as data_source_id,
           ds.luid as data_source_luid,
           ds.repository_url as data_source_content_url,
           0 as __source_table
    from public.tasks t
    join public.schedules s on s.id = t.schedule_id
    join public.sites st on st.id = t.site_id
    left join public.workbooks wb on wb.id = t.obj_id and t.obj_type = 'Workbook'
    left join public.datasources ds on ds.id = t.obj_id and t.obj_type = 'Datasource'
    where t.type = any(@taskTypes)
      {t}
      and (wb.id is not null or ds.id is not null)
    union
    select ht.task_id,
           t.luid,
           null, -- schedule_id
           null, -- schedule_luid
           t.created_at,
           min(he.created_at), -- updated_at
           ht.state,
           null, -- site_id
           null, -- site_luid
           null, -- site_content_url
           null, -- wb_id
           null, -- wb_luid
           null, -- wb_content_url
           null, -- ds_id
           null, -- ds_luid
           null, -- ds_content_url
           1 -- __source_table
    from public.hist_tasks ht
    join public.historical_events he on ht.id = he.hist_task_id
    left join public.tasks t on ht.task_id = t.id
    where t.type = any(@taskTypes)
      {h}
      and t.obj_type in ('Workbook', 'Datasource')
    group by ht.task_id,
             t.luid,
             t.created_at,
             ht.state,
             he.historical_event_type_id
)
select *
from __t
order by id, __source_table, updated_at;
";
        }

        /// <summary>
        /// Builds one Task per distinct id, in id order. An empty reader gives an empty list.
        /// </summary>
        public List<Task> Read(IDataReader reader)
        {
            var result = new List<Task>();
            var prevTaskId = default(Task);
            var sites = new ConcurrentDictionary<int, TableauContentEntity>();
            var workbooks = new ConcurrentDictionary<int, TableauContentEntity>();
            var dataSources = new ConcurrentDictionary<int, TableauContentEntity>();

            while (reader.Read())
            {
                var taskId = reader.GetInt32("id");
                var taskCreatedAt = reader.GetNullableDateTimeUtc("created_at").EnsureUtcKind();
                var taskUpdatedAt = reader.GetDateTimeUtc("updated_at").EnsureUtcKind();

                // Rows arrive sorted by id, so a change of id starts a new task. The first row of
                // each id builds the task and every row, that one included, adds one history
                // entry. With rows (5, source 0) and (5, source 1) task 5 gets one Task and two
                // History items.
                if (prevTaskId?.Id != taskId)
                {
                    var site = default(TableauContentEntity);
                    var workbook = default(TableauContentEntity);
                    var dataSource = default(TableauContentEntity);

                    var siteId = reader.GetNullableInt32("site_id");
                    if (siteId.HasValue)
                    {
                        // Sites, workbooks and data sources are cached by id, so tasks pointing at
                        // the same object share one instance. The luid and URL columns are read
                        // only the first time an id is seen.
                        site = sites.GetOrAdd(siteId.Value, _ =>
                            new TableauContentEntity
                            {
                                Id = siteId.Value,
                                Luid = reader.GetGuid("site_luid"),
                                ContentUrl = reader.GetString("site_content_url") ?? string.Empty,
                            });
                    }

                    var wbId = reader.GetNullableInt32("workbook_id");
                    if (wbId.HasValue)
                    {
                        workbook = workbooks.GetOrAdd(wbId.Value, _ =>
                            new TableauContentEntity
                            {
                                Id = wbId.Value,
                                Luid = reader.GetGuid("workbook_luid"),
                                ContentUrl = reader.GetString("workbook_content_url") ?? string.Empty,
                            });
                    }

                    var dsId = reader.GetNullableInt32("data_source_id");
                    if (dsId.HasValue)
                    {
                        dataSource = dataSources.GetOrAdd(dsId.Value, _ =>
                            new TableauContentEntity
                            {
                                Id = dsId.Value,
                                Luid = reader.GetGuid("data_source_luid"),
                                ContentUrl = reader.GetString("data_source_content_url") ?? string.Empty,
                            });
                    }

                    prevTaskId = new Task()
                    {
                        Id = taskId,
                        Luid = reader.GetNullableGuid("luid"),
                        ScheduleId = reader.GetNullableInt32("schedule_id"),
                        ScheduleLuid = reader.GetNullableGuid("schedule_luid"),
                        CreatedAt = taskCreatedAt.GetValueOrDefault(taskUpdatedAt),
                        UpdatedAt = taskUpdatedAt,
                        Site = site,
                        Workbook = workbook,
                        DataSource = dataSource,
                        IsDeleted = reader.GetInt32("__source_table") == 1,
                    };
                    result.Add(prevTaskId);
                }

                // For a source 0 row, this entry carries the task's current state and updated_at.
                // For a source 1 row, it carries a historical state and the earliest event time.
                prevTaskId.History.Add(new HistoricalState
                {
                    CreatedAt = taskUpdatedAt,
                    State = reader.GetEnumValue<TableauTaskState>("state"),
                });
            }

            return result;
        }

        /// <summary>
        /// Complete extract refresh task with its history.
        /// </summary>
        public record Task
        {
            /// <summary>
            /// Gets or sets the Tableau internal ID for this task.
            /// </summary>
            public int Id { get; set; }

            /// <summary>
            /// Gets or sets the publicly exposed ID for this task.
            /// </summary>
            public Guid? Luid { get; set; }

            /// <summary>
            /// Gets or sets the date and time (in Coordinated Universal Time (UTC) format) that this task was created.
            /// </summary>
            public DateTime CreatedAt { get; set; }

            /// <summary>
            /// Gets or sets the date and time (in Coordinated Universal Time (UTC) format) that this task was last updated.
            /// </summary>
            public DateTime UpdatedAt { get; set; }

            /// <summary>
            /// Gets or sets whether task was deleted.
            /// </summary>
            public bool IsDeleted { get; set; }

            /// <summary>
            /// Gets or sets the ID of the schedule associated with this task.
            /// </summary>
            public int? ScheduleId { get; set; }

            /// <summary>
            /// Gets or sets the publicly exposed ID of the schedule associated with this task.
            /// </summary>
            public Guid? ScheduleLuid { get; set; }

            /// <summary>
            /// Gets or sets the site containing the object associated with this task.
            /// </summary>
            public TableauContentEntity? Site { get; set; }

            /// <summary>
            /// Gets or sets the workbook associated with this task.
            /// </summary>
            public TableauContentEntity? Workbook { get; set; }

            /// <summary>
            /// Gets or sets the data source associated with this task.
            /// </summary>
            public TableauContentEntity? DataSource { get; set; }

            /// <summary>
            /// Gets the history associated with this task.
            /// </summary>
            public List<HistoricalState> History { get; } = new List<HistoricalState>();

            /// <summary>
            /// Convert to a Tableau task event history upsert.
            /// </summary>
            public List<TableauTaskHistoryUpsertRecord> ToTableauTaskHistoryUpsertRecords(int environmentId)
            {
                // Emits one record per history entry, each repeating the task fields. A deleted
                // task always yields an empty list.
                var results = new List<TableauTaskHistoryUpsertRecord>();
                if (IsDeleted)
                {
                    return results;
                }
                foreach (var hist in History)
                {
                    results.Add(new TableauTaskHistoryUpsertRecord
                    {
                        EnvironmentId = environmentId,

                        TableauTaskId = Id,
                        TableauTaskLuid = Luid,
                        TaskCreatedAt = CreatedAt,
                        TaskUpdatedAt = UpdatedAt,
                        IsDeleted = IsDeleted,

                        HistoryCreatedAt = hist.CreatedAt,
                        State = (int)hist.State,

                        TableauScheduleId = ScheduleId,
                        TableauScheduleLuid = ScheduleLuid,
                        TableauSiteLuid = Site?.Luid,
                        TableauWorkbookLuid = Workbook?.Luid,
                        TableauDataSourceLuid = DataSource?.Luid
                    });
                }
                return results;
            }
        }

        /// <summary>
        /// Identifies a site, workbook or data source both by its internal id and by its public
        /// luid. ContentUrl falls back to empty when the column is null.
        /// </summary>
        public record TableauContentEntity
        {
            /// <summary>
            /// Gets or sets the Tableau internal ID for this entity.
            /// </summary>
            public int Id { get; set; }

            /// <summary>
            /// Gets or sets the publicly exposed ID for this entity.
            /// </summary>
            public Guid Luid { get; set; }

            /// <summary>
            /// Gets or sets the content url for this entity.
            /// </summary>
            public string ContentUrl { get; set; } = string.Empty;
        }

        /// <summary>
        /// The historical state of this task.
        /// </summary>
        public record HistoricalState
        {
            /// <summary>
            /// Set from the row's updated_at column.
            /// </summary>
            public DateTime CreatedAt { get; set; }
            public TableauTaskState State { get; set; }
        }
    }
}
