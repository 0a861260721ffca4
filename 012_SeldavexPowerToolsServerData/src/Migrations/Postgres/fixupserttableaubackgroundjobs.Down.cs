/*
 * When EF Core reverts the fixupserttableaubackgroundjobs migration, Down replaces the PostgreSQL
 * function upserttableaubackgroundjobs with the definition held in the SQL string. That function
 * takes an array of tableaubackgroundjobupsertstub rows and works in four steps. It upserts
 * tableautask rows, then upserts tableaubackgroundjob rows linked to those tasks, then upserts
 * extractrefresh rows keyed by the job's Id. Last, it returns the job rows that match each stub's
 * EnvironmentId and TableauJobLuid.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <inheritdoc />
    public partial class fixupserttableaubackgroundjobs : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Stubs are sorted by EnvironmentId then TableauJobLuid so calls running at once take
            // row locks in the same sequence. Task rows are written only when TableauTaskId and
            // TableauTaskLuid are set and TaskId is null; DISTINCT ON keeps one stub per task key,
            // since one ON CONFLICT statement may not update the same row twice. A job's TaskId is
            // the stub's TaskId, else the just-upserted task, else the existing task. Null stub
            // fields keep stored values. Status only moves forward: a stored Finished (2) meeting
            // an incoming Running (1) stays 2, while Canceled (5) always wins.
            migrationBuilder.Sql(@"CREATE OR REPLACE FUNCTION public.upserttableaubackgroundjobs(
            	stubs tableaubackgroundjobupsertstub[])
                RETURNS SETOF tableaubackgroundjob
                LANGUAGE 'sql'
                COST 100
                VOLATILE PARALLEL UNSAFE
                ROWS 1000
            AS $BODY$

            -- Use CTE to create a consistent order in which we obtain locks.
            WITH ordered_stubs AS
            (
            	SELECT *
            	FROM UNNEST(stubs)
            	ORDER BY ""EnvironmentId"", ""TableauJobLuid""
            ),
            upserted_tasks AS
            (
                INSERT INTO tableautask
                (
                    ""EnvironmentId"",
                    ""SiteId"",
                    ""TableauTaskId"",
                    ""TableauTaskLuid""
                )
                SELECT DISTINCT ON (s.""EnvironmentId"", s.""TableauTaskLuid"")
                    s.""EnvironmentId"",
                    s.""SiteId"",
                    s.""TableauTaskId"",
                    s.""TableauTaskLuid""
                FROM ordered_stubs AS s
                WHERE
                    -- only insert if the required non-nullable fields are provided
                    s.""TableauTaskId"" is not null AND s.""TableauTaskLuid"" is not null
                    -- also, only insert if this stub doesn't have a TaskId - if there is a TaskId then the tableaubackgroundjob upsert will prefer it over the TableauTask* values anyway
                    AND s.""TaskId"" is null
                ORDER BY s.""EnvironmentId"", s.""TableauTaskLuid""
                ON CONFLICT(""EnvironmentId"", ""TableauTaskLuid"")
            	    DO UPDATE
            	    SET
                        ""SiteId"" = COALESCE(EXCLUDED.""SiteId"", tableautask.""SiteId""),
                        ""TableauTaskId"" = COALESCE(EXCLUDED.""TableauTaskId"", tableautask.""TableauTaskId"")
                    WHERE
                    (
                        tableautask.""SiteId"",
                        tableautask.""TableauTaskId""
                    )
                    IS DISTINCT FROM
            	    (
            		    COALESCE(EXCLUDED.""SiteId"", tableautask.""SiteId""),
            		    COALESCE(EXCLUDED.""TableauTaskId"", tableautask.""TableauTaskId"")
            	    )
                RETURNING ""Id"", ""EnvironmentId"", ""TableauTaskLuid""
            )
            -- Upsert Statement - try to INSERT, ON CONFLICT we UPDATE, without no-op UPDATEs to reduce long-term cleanup needs.
            INSERT INTO tableaubackgroundjob
            (
            	""EnvironmentId"",
            	""TableauJobLuid"",
            	""EndTimestampUtc"",
            	""ErrorMessage"",
            	""StartTimestampUtc"",
            	""Status"",
            	""TableauJobId"",
            	""Name"",
            	""Type"",
            	""TableauProcessId"",
                ""SiteId"",
            	""TaskId"",
                ""CreatedAt"",
                ""ExceptionClass"",
                ""ExceptionLogSite"",
                ""ExceptionCategory"",
                ""ExceptionStatusCode""
            )
            SELECT
            	s.""EnvironmentId"",
            	s.""TableauJobLuid"",
            	s.""EndTimestampUtc"",
            	s.""ErrorMessage"",
            	s.""StartTimestampUtc"",
            	COALESCE(s.""Status"", 0),
            	s.""TableauJobId"",
            	s.""Name"",
            	COALESCE(s.""Type"", 0),
            	s.""TableauProcessId"",
                s.""SiteId"",
            	COALESCE(s.""TaskId"", upserted_tasks.""Id"", tableautask.""Id""),
                s.""CreatedAt"",
                s.""ExceptionClass"",
                s.""ExceptionLogSite"",
                s.""ExceptionCategory"",
                s.""ExceptionStatusCode""
            FROM ordered_stubs AS s
            LEFT JOIN upserted_tasks ON upserted_tasks.""TableauTaskLuid"" = s.""TableauTaskLuid"" AND upserted_tasks.""EnvironmentId"" = s.""EnvironmentId""
            -- tasks that already existed and weren't inserted or updated (because they matched already) won't be in the CTE (won't be included in the RETURNING statement) so we JOIN directly to the tableautask to find them
            LEFT JOIN tableautask ON upserted_tasks.""Id"" is null AND tableautask.""TableauTaskLuid"" = s.""TableauTaskLuid"" AND tableautask.""EnvironmentId"" = s.""EnvironmentId""
            ON CONFLICT(""EnvironmentId"", ""TableauJobLuid"")
            	DO UPDATE
            	SET
            		""EndTimestampUtc"" = COALESCE(EXCLUDED.""EndTimestampUtc"", tableaubackgroundjob.""EndTimestampUtc""),
            		""ErrorMessage"" = COALESCE(EXCLUDED.""ErrorMessage"", tableaubackgroundjob.""ErrorMessage""),
            		""StartTimestampUtc"" = COALESCE(EXCLUDED.""StartTimestampUtc"", tableaubackgroundjob.""StartTimestampUtc""),

            		-- Only allow status to overwrite to a more 'final' status to prevent data incorrectness with out-of-order start/end entries.
                    -- NOTE: this logic is also implemented in C# in TableauBackgroundJob.SetStatusIfNewer(). Make sure any changes to the SQL
                    --       are replicated in the C# as well. Both implementations should be consistent in behavior.
            		""Status"" = CASE
                        WHEN EXCLUDED.""Status"" = 5 /* Canceled */
                            THEN EXCLUDED.""Status""
                        WHEN (EXCLUDED.""Status"" = 3 /* Errored */ OR EXCLUDED.""Status"" = 2 /* Finished */)
                            THEN CASE
                                WHEN tableaubackgroundjob.""Status"" <> 5 /* Canceled */
                                    THEN EXCLUDED.""Status""
                                ELSE tableaubackgroundjob.""Status""
                            END
                        WHEN EXCLUDED.""Status"" = 4 /* Queued */
                            THEN CASE
                                WHEN tableaubackgroundjob.""Status"" = 0 /* Unknown */
                                    THEN EXCLUDED.""Status""
                                ELSE tableaubackgroundjob.""Status""
                            END
                        WHEN EXCLUDED.""Status"" = 1 /* Running */
                           THEN CASE
                                WHEN (tableaubackgroundjob.""Status"" = 0 /* Unknown */ OR tableaubackgroundjob.""Status"" = 4 /* Queued */)
                                    THEN EXCLUDED.""Status""
                                ELSE tableaubackgroundjob.""Status""
                            END
                        ELSE tableaubackgroundjob.""Status""
                    END,

            		""TableauJobId"" = COALESCE(EXCLUDED.""TableauJobId"", tableaubackgroundjob.""TableauJobId""),
            		""Name"" = COALESCE(EXCLUDED.""Name"", tableaubackgroundjob.""Name""),
            		""Type"" = COALESCE(EXCLUDED.""Type"", tableaubackgroundjob.""Type""),
            		""TableauProcessId"" = COALESCE(EXCLUDED.""TableauProcessId"", tableaubackgroundjob.""TableauProcessId""),
                    ""SiteId"" = COALESCE(EXCLUDED.""SiteId"", tableaubackgroundjob.""SiteId""),
            	    ""TaskId"" = COALESCE(EXCLUDED.""TaskId"", tableaubackgroundjob.""TaskId""),
                    ""CreatedAt"" = COALESCE(EXCLUDED.""CreatedAt"", tableaubackgroundjob.""CreatedAt""),
                    ""ExceptionClass"" = COALESCE(EXCLUDED.""ExceptionClass"", tableaubackgroundjob.""ExceptionClass""),
                    ""ExceptionLogSite"" = COALESCE(EXCLUDED.""ExceptionLogSite"", tableaubackgroundjob.""ExceptionLogSite""),
                    ""ExceptionCategory"" = COALESCE(EXCLUDED.""ExceptionCategory"", tableaubackgroundjob.""ExceptionCategory""),
                    ""ExceptionStatusCode"" = COALESCE(EXCLUDED.""ExceptionStatusCode"", tableaubackgroundjob.""ExceptionStatusCode"")
            	WHERE
            	(
            		tableaubackgroundjob.""EndTimestampUtc"",
            		tableaubackgroundjob.""ErrorMessage"",
            		tableaubackgroundjob.""StartTimestampUtc"",
            		tableaubackgroundjob.""Status"",
            		tableaubackgroundjob.""TableauJobId"",
            		tableaubackgroundjob.""Name"",
            		tableaubackgroundjob.""Type"",
            		tableaubackgroundjob.""TableauProcessId"",
                    tableaubackgroundjob.""SiteId"",
            	    tableaubackgroundjob.""TaskId"",
                    tableaubackgroundjob.""CreatedAt"",
                    tableaubackgroundjob.""ExceptionClass"",
                    tableaubackgroundjob.""ExceptionLogSite"",
                    tableaubackgroundjob.""ExceptionCategory"",
                    tableaubackgroundjob.""ExceptionStatusCode""
            	)
            	IS DISTINCT FROM
            	(
            		COALESCE(EXCLUDED.""EndTimestampUtc"", tableaubackgroundjob.""EndTimestampUtc""),
            		COALESCE(EXCLUDED.""ErrorMessage"", tableaubackgroundjob.""ErrorMessage""),
            		COALESCE(EXCLUDED.""StartTimestampUtc"", tableaubackgroundjob.""StartTimestampUtc""),
            		COALESCE(EXCLUDED.""Status"", tableaubackgroundjob.""Status""),
            		COALESCE(EXCLUDED.""TableauJobId"", tableaubackgroundjob.""TableauJobId""),
            		COALESCE(EXCLUDED.""Name"", tableaubackgroundjob.""Name""),
            		COALESCE(EXCLUDED.""Type"", tableaubackgroundjob.""Type""),
            		COALESCE(EXCLUDED.""TableauProcessId"", tableaubackgroundjob.""TableauProcessId""),
                    COALESCE(EXCLUDED.""SiteId"", tableaubackgroundjob.""SiteId""),
            	    COALESCE(EXCLUDED.""TaskId"", tableaubackgroundjob.""TaskId""),
                    COALESCE(EXCLUDED.""CreatedAt"", tableaubackgroundjob.""CreatedAt""),
                    COALESCE(EXCLUDED.""ExceptionClass"", tableaubackgroundjob.""ExceptionClass""),
                    COALESCE(EXCLUDED.""ExceptionLogSite"", tableaubackgroundjob.""ExceptionLogSite""),
                    COALESCE(EXCLUDED.""ExceptionCategory"", tableaubackgroundjob.""ExceptionCategory""),
                    COALESCE(EXCLUDED.""ExceptionStatusCode"", tableaubackgroundjob.""ExceptionStatusCode"")
            	);

            -- Use CTE to create a consistent order in which we obtain locks.
            WITH ordered_stubs AS
            (
            	SELECT *
            	FROM UNNEST(stubs)
            	ORDER BY ""EnvironmentId"", ""TableauJobLuid""
            )
            INSERT INTO extractrefresh
            (
                ""JobId"",
                ""WorkbookId"",
                ""DataSourceId"",
                ""TableauSiteEntityId"",
                ""TableauEntityId"",
                ""TableauEntityName"",
                ""TableauEntityType""
            )
            SELECT
                j.""Id"",
                s.""ExtractRefreshWorkbookId"",
                s.""ExtractRefreshDataSourceId"",
                s.""ExtractRefreshTableauSiteEntityId"",
                s.""ExtractRefreshTableauEntityId"",
                s.""ExtractRefreshTableauEntityName"",
                s.""ExtractRefreshTableauEntityType""
            FROM ordered_stubs AS s
            JOIN tableaubackgroundjob j on j.""EnvironmentId"" = s.""EnvironmentId"" and j.""TableauJobLuid"" = s.""TableauJobLuid""
            WHERE s.""ExtractRefreshWorkbookId"" is not null OR s.""ExtractRefreshDataSourceId"" is not null
            ON CONFLICT(""JobId"")
                DO UPDATE
                SET
                    ""WorkbookId"" = COALESCE(EXCLUDED.""WorkbookId"", extractrefresh.""WorkbookId""),
                    ""DataSourceId"" = COALESCE(EXCLUDED.""DataSourceId"", extractrefresh.""DataSourceId""),
                    ""TableauSiteEntityId"" = COALESCE(EXCLUDED.""TableauSiteEntityId"", extractrefresh.""TableauSiteEntityId""),
                    ""TableauEntityId"" = COALESCE(EXCLUDED.""TableauEntityId"", extractrefresh.""TableauEntityId""),
                    ""TableauEntityName"" = COALESCE(EXCLUDED.""TableauEntityName"", extractrefresh.""TableauEntityName""),
                    ""TableauEntityType"" = COALESCE(EXCLUDED.""TableauEntityType"", extractrefresh.""TableauEntityType"")
                WHERE
                (
                    extractrefresh.""WorkbookId"",
                    extractrefresh.""DataSourceId"",
                    extractrefresh.""TableauSiteEntityId"",
                    extractrefresh.""TableauEntityId"",
                    extractrefresh.""TableauEntityName"",
                    extractrefresh.""TableauEntityType""
                )
                IS DISTINCT FROM
                (
            	    COALESCE(EXCLUDED.""WorkbookId"", extractrefresh.""WorkbookId""),
            	    COALESCE(EXCLUDED.""DataSourceId"", extractrefresh.""DataSourceId""),
                    COALESCE(EXCLUDED.""TableauSiteEntityId"", extractrefresh.""TableauSiteEntityId""),
                    COALESCE(EXCLUDED.""TableauEntityId"", extractrefresh.""TableauEntityId""),
                    COALESCE(EXCLUDED.""TableauEntityName"", extractrefresh.""TableauEntityName""),
                    COALESCE(EXCLUDED.""TableauEntityType"", extractrefresh.""TableauEntityType"")
                );

            -- Return upserted job records.
            SELECT
            	job.*
            FROM tableaubackgroundjob AS job,
            UNNEST(stubs) AS st
            WHERE job.""EnvironmentId"" = st.""EnvironmentId"" AND job.""TableauJobLuid"" = st.""TableauJobLuid"";

            $BODY$;");
        }
    }
}
