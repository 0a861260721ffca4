/*
 * Migrates the Postgres schema registered with PostgresMasterServiceDbContext. On Up, tableautask
 * gains a TableauTaskLuid that is unique per environment. On tableaubackgroundjob, the
 * TableauRequestId column takes over the TableauJobLuid name. The stub composite type and the
 * upserttableaubackgroundjobs SQL function are rebuilt to match. The rebuilt function takes an
 * array of stubs, upserts task rows, then job rows linked to those tasks, then extractrefresh rows
 * for jobs that carry workbook or data source ids, and finally returns the stored job rows. Down
 * reverses the column, index and constraint changes and recreates the older type and a jobs-only
 * function; every raw SQL step runs with the migration transaction.
 */
#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    using System;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Metadata;
    using Microsoft.EntityFrameworkCore.Migrations;
    using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
    using Seldavex.PowerTools.Server.Data.Postgres;

    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20220517145343_RenameTableauRequestIdToTableauJobLuid")]
    public partial class RenameTableauRequestIdToTableauJobLuid : Migration
    {
        /// <summary>
        /// The order of steps matters. The new task column is filled before its composite unique
        /// index is built. The job table's old TableauJobLuid column is dropped before
        /// TableauRequestId takes its name. The stub type is altered before the function is
        /// replaced, because the function body reads the new attributes by name, and Postgres
        /// checks a SQL-language function body against the types it uses when the function is
        /// created.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Removes the single-column EnvironmentId index. Queries filtering only on
            // EnvironmentId can still use the composite index created below, because EnvironmentId
            // is its leading column in a B-tree.
            migrationBuilder.DropIndex("IX_tableautask_EnvironmentId", "tableautask");

            // A non-nullable column needs a default so Postgres can add it to a table that already
            // holds rows. Every existing row starts with that one value, so the composite unique
            // index cannot be built until the UPDATE below makes each row's value different. New
            // rows written by the rebuilt function supply their own value, since it only inserts
            // stubs whose TableauTaskLuid is not null.
            migrationBuilder.AddColumn<Guid>(
                name: "TableauTaskLuid",
                table: "tableautask",
                type: "uuid",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            // Gives existing rows distinct values derived from their Id so the unique index below
            // can be created.
            migrationBuilder.Sql(@"UPDATE tableautask SET ""TableauTaskLuid"" = md5(""Id""::text)::uuid;", suppressTransaction: false);

            // Enforces one task per (EnvironmentId, TableauTaskLuid). The rebuilt function's task
            // upsert names exactly these columns in ON CONFLICT, which Postgres only accepts when
            // a matching unique index or constraint exists, so this index must stay in step with
            // that clause.
            migrationBuilder.CreateIndex(
                name: "IX_tableautask_EnvironmentId_TableauTaskLuid",
                table: "tableautask",
                columns: new[] { "EnvironmentId", "TableauTaskLuid" },
                unique: true);

            // Removes the current TableauJobLuid column together with any values it held. It must
            // go before the rename below, because a table cannot have two columns with the same
            // name. After the rename, the job key previously stored as TableauRequestId is read
            // and written as TableauJobLuid.
            migrationBuilder.DropColumn(
                name: "TableauJobLuid",
                table: "tableaubackgroundjob");

            // TableauRequestId is actually a TableauJobLuid
            migrationBuilder.RenameColumn("TableauRequestId", "tableaubackgroundjob", "TableauJobLuid");
            // Keeps the unique constraint's name in step with its renamed column. Down relies on
            // this exact name: it renames the constraint back, then reuses the freed
            // TableauJobLuid name for a new constraint.
            migrationBuilder.RenameIndex(
                name: "UK_tableaubackgroundjob_EnvironmentId_TableauRequestId",
                newName: "UK_tableaubackgroundjob_EnvironmentId_TableauJobLuid",
                table: "tableaubackgroundjob",
                schema: "public");

            // We need to manually modify the stub type and upsert functions to account for this rename

            migrationBuilder.Sql(@"alter type ""tableaubackgroundjobupsertstub"" drop attribute ""TableauJobLuid"", add attribute ""TableauTaskId"" int, add attribute ""TableauTaskLuid"" uuid, add attribute ""ExtractRefreshWorkbookId"" bigint, add attribute ""ExtractRefreshDataSourceId"" bigint, add attribute ""ExtractRefreshTableauSiteEntityId"" bigint, add attribute ""ExtractRefreshTableauEntityId"" bigint, add attribute ""ExtractRefreshTableauEntityName"" text COLLATE pg_catalog.""default"", add attribute ""ExtractRefreshTableauEntityType"" int;", suppressTransaction: false);

            // Runs only after the statement above has dropped the stub's old TableauJobLuid
            // attribute, so the renamed attribute does not clash with it. Afterwards the stub
            // carries the job key as TableauJobLuid, plus the task and ExtractRefresh attributes
            // that the function below reads from each array element.
            migrationBuilder.Sql(@"alter type""tableaubackgroundjobupsertstub"" rename attribute ""TableauRequestId"" to ""TableauJobLuid"";", suppressTransaction: false);

            // The task upsert uses DISTINCT ON because one INSERT ... ON CONFLICT DO UPDATE may
            // not change the same row twice. Each job then takes the stub's TaskId, else the Id
            // from RETURNING, else the existing task row, because a statement cannot see rows its
            // own CTE wrote. The extractrefresh upsert is a separate statement so its join sees
            // those jobs. Status merging: 5 always wins; 2 or 3 win unless the stored value is 5;
            // 4 replaces only 0; 1 replaces 0 or 4; anything else keeps the stored value. Example:
            // stored 4 with incoming 1 gives 1, while stored 2 with incoming 1 keeps 2.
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

            $BODY$;", suppressTransaction: false);
        }

        /// <summary>
        /// Restores the earlier schema in reverse order. First the tableautask index and column,
        /// then the job table's key rename, a fresh nullable TableauJobLuid column and its unique
        /// constraint, and last the function and stub type. TableauTaskLuid values are discarded.
        /// The restored TableauJobLuid column starts empty, since nothing copies data into it.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Removes the composite unique index that Up created, using the same name, ahead of
            // dropping the TableauTaskLuid column it covers.
            migrationBuilder.DropIndex("IX_tableautask_EnvironmentId_TableauTaskLuid", "tableautask");
            // Dropping TableauTaskLuid loses every task's stored value. Running Up again
            // regenerates values from each row's Id with md5 rather than restoring the earlier
            // ones.
            migrationBuilder.DropColumn(
                name: "TableauTaskLuid",
                table: "tableautask");
            // Recreates the non-unique single-column EnvironmentId index that Up dropped, under
            // its original name, so the table's indexes match the state before Up.
            migrationBuilder.CreateIndex(
                name: "IX_tableautask_EnvironmentId",
                table: "tableautask",
                column: "EnvironmentId");

            // Moves the job key back to TableauRequestId first. This frees the TableauJobLuid name
            // for the new column added below and matches the key the older function uses.
            migrationBuilder.RenameColumn("TableauJobLuid", "tableaubackgroundjob", "TableauRequestId");
            // Renaming the constraint back must happen before AddUniqueConstraint below. That call
            // reuses the UK_..._TableauJobLuid name and would collide with it otherwise.
            migrationBuilder.RenameIndex(
                name: "UK_tableaubackgroundjob_EnvironmentId_TableauJobLuid",
                newName: "UK_tableaubackgroundjob_EnvironmentId_TableauRequestId",
                table: "tableaubackgroundjob",
                schema: "public");

            // Nullable, so existing rows get NULL rather than a shared value. Postgres treats
            // NULLs as distinct in unique constraints by default, so the constraint below can be
            // added over them without failing.
            migrationBuilder.AddColumn<Guid>(
                name: "TableauJobLuid",
                table: "tableaubackgroundjob",
                type: "uuid",
                nullable: true);

            // Makes (EnvironmentId, TableauJobLuid) unique again on the job table. The older
            // function below still writes TableauJobLuid, but uses (EnvironmentId,
            // TableauRequestId) as its conflict target.
            migrationBuilder.AddUniqueConstraint(
                name: "UK_tableaubackgroundjob_EnvironmentId_TableauJobLuid",
                table: "tableaubackgroundjob",
                columns: new[] { "EnvironmentId", "TableauJobLuid" },
                schema: "public");

            // The function must be dropped before the type, because its stubs parameter is
            // declared with that type and Postgres refuses to drop a type that is still referenced
            // unless CASCADE is given.
            migrationBuilder.Sql(@"drop function public.upserttableaubackgroundjobs;", suppressTransaction: false);
            // Dropping and recreating the type, rather than altering it as Up does, resets its
            // whole attribute list and order to the older layout in one step.
            migrationBuilder.Sql(@"drop type tableaubackgroundjobupsertstub;", suppressTransaction: false);
            // Older stub layout: TableauRequestId is the job key and TableauJobLuid is an ordinary
            // attribute. There are no task or ExtractRefresh attributes, so the function created
            // next must not read any.
            migrationBuilder.Sql(
                @"create type tableaubackgroundjobupsertstub as
(
    ""EnvironmentId""       integer,
    ""TableauRequestId""    uuid,
    ""EndTimestampUtc""     timestamp with time zone,
    ""ErrorMessage""        text,
    ""StartTimestampUtc""   timestamp with time zone,
    ""Status""              integer,
    ""TableauJobId""        integer,
    ""Name""                varchar(256),
    ""Type""                integer,
    ""TableauProcessId""    integer,
    ""SiteId""              bigint,
    ""TableauJobLuid""      uuid,
    ""TaskId""              uuid,
    ""CreatedAt""           timestamp with time zone,
    ""ExceptionClass""      text,
    ""ExceptionLogSite""    text,
    ""ExceptionCategory""   text,
    ""ExceptionStatusCode"" text
);", suppressTransaction: false);

            // Older single-statement upsert that writes jobs only, keyed on (EnvironmentId,
            // TableauRequestId), with TaskId taken straight from the stub and no tableautask or
            // extractrefresh writes. Status uses a plain numeric comparison: the incoming value
            // replaces the stored one only when it is larger. For example, stored 2 with incoming
            // 5 becomes 5, stored 4 with incoming 2 stays 4, and stored 1 with incoming 4 becomes
            // 4. The final SELECT reads the table, so rows skipped as unchanged are still
            // returned.
            migrationBuilder.Sql(@"CREATE OR REPLACE FUNCTION public.upserttableaubackgroundjobs(
             	stubs tableaubackgroundjobupsertstub[])
                 RETURNS SETOF tableaubackgroundjob
                 LANGUAGE 'sql'
                 COST 100
                 VOLATILE PARALLEL UNSAFE
                 ROWS 1000
             AS $BODY$

             -- Use CTE to create a consistant order in which we obtain locks.
             WITH ordered_stubs AS
             (
             	SELECT *
             	FROM UNNEST(stubs)
             	ORDER BY ""EnvironmentId"", ""TableauRequestId""
             )
             -- Upsert Statement - try to INSERT, ON CONFLICT we UPDATE, without no-op UPDATEs to reduce long-term cleanup needs.
             INSERT INTO tableaubackgroundjob
             (
             	""EnvironmentId"",
             	""TableauRequestId"",
             	""EndTimestampUtc"",
             	""ErrorMessage"",
             	""StartTimestampUtc"",
             	""Status"",
             	""TableauJobId"",
             	""Name"",
             	""Type"",
             	""TableauProcessId"",
                 ""SiteId"",
                 ""TableauJobLuid"",
                 ""TaskId"",
                 ""CreatedAt"",
                 ""ExceptionClass"",
                 ""ExceptionLogSite"",
                 ""ExceptionCategory"",
                 ""ExceptionStatusCode""
             )
             SELECT
             	s.""EnvironmentId"",
             	s.""TableauRequestId"",
             	s.""EndTimestampUtc"",
             	s.""ErrorMessage"",
             	s.""StartTimestampUtc"",
             	COALESCE(s.""Status"", 0),
             	s.""TableauJobId"",
             	s.""Name"",
             	COALESCE(s.""Type"", 0),
             	s.""TableauProcessId"",
                 s.""SiteId"",
                 s.""TableauJobLuid"",
                 s.""TaskId"",
                 s.""CreatedAt"",
                 s.""ExceptionClass"",
                 s.""ExceptionLogSite"",
                 s.""ExceptionCategory"",
                 s.""ExceptionStatusCode""
             FROM ordered_stubs AS s
             ON CONFLICT(""EnvironmentId"", ""TableauRequestId"")
             	DO UPDATE
             	SET
             		""EndTimestampUtc"" = COALESCE(EXCLUDED.""EndTimestampUtc"", tableaubackgroundjob.""EndTimestampUtc""),
             		""ErrorMessage"" = COALESCE(EXCLUDED.""ErrorMessage"", tableaubackgroundjob.""ErrorMessage""),
             		""StartTimestampUtc"" = COALESCE(EXCLUDED.""StartTimestampUtc"", tableaubackgroundjob.""StartTimestampUtc""),
             		-- Only allow status to overwrite to a more 'final' status to prevent data incorrectness with out-of-order start/end entries.
             		""Status"" = CASE
             			WHEN EXCLUDED.""Status"" > tableaubackgroundjob.""Status""
             				THEN EXCLUDED.""Status""
             				ELSE tableaubackgroundjob.""Status""
             			END,
             		""TableauJobId"" = COALESCE(EXCLUDED.""TableauJobId"", tableaubackgroundjob.""TableauJobId""),
             		""Name"" = COALESCE(EXCLUDED.""Name"", tableaubackgroundjob.""Name""),
             		""Type"" = COALESCE(EXCLUDED.""Type"", tableaubackgroundjob.""Type""),
             		""TableauProcessId"" = COALESCE(EXCLUDED.""TableauProcessId"", tableaubackgroundjob.""TableauProcessId""),
                     ""SiteId"" = COALESCE(EXCLUDED.""SiteId"", tableaubackgroundjob.""SiteId""),
                     ""TableauJobLuid"" = COALESCE(EXCLUDED.""TableauJobLuid"", tableaubackgroundjob.""TableauJobLuid""),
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
                     tableaubackgroundjob.""TableauJobLuid"",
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
                     COALESCE(EXCLUDED.""TableauJobLuid"", tableaubackgroundjob.""TableauJobLuid""),
                     COALESCE(EXCLUDED.""TaskId"", tableaubackgroundjob.""TaskId""),
                     COALESCE(EXCLUDED.""CreatedAt"", tableaubackgroundjob.""CreatedAt""),
                     COALESCE(EXCLUDED.""ExceptionClass"", tableaubackgroundjob.""ExceptionClass""),
                     COALESCE(EXCLUDED.""ExceptionLogSite"", tableaubackgroundjob.""ExceptionLogSite""),
                     COALESCE(EXCLUDED.""ExceptionCategory"", tableaubackgroundjob.""ExceptionCategory""),
                     COALESCE(EXCLUDED.""ExceptionStatusCode"", tableaubackgroundjob.""ExceptionStatusCode"")
             	);

             -- Return upserted records.
             SELECT
             	job.*
             FROM tableaubackgroundjob AS job,
             UNNEST(stubs) AS st
             WHERE job.""EnvironmentId"" = st.""EnvironmentId"" AND job.""TableauRequestId"" = st.""TableauRequestId"";

             $BODY$;", suppressTransaction: false);
        }
    }
}
