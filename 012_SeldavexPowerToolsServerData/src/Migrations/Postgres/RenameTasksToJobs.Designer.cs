using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using NpgsqlTypes;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20220323142601_RenameTasksToJobs")]
    public partial class RenameTasksToJobs : Migration
    {

        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Rename Tables
            migrationBuilder.RenameTable("backgroundertask", newName: "tableaubackgroundjob");
            migrationBuilder.RenameSequence("backgroundertask_Id_seq", newName: "tableaubackgroundjob_Id_seq");

            // Rename Table Columns
            migrationBuilder.RenameColumn("TableauTaskId", "tableaubackgroundjob", "TableauJobId");

            // Rename Table Indexes
            migrationBuilder.RenameIndex("IX_backgroundertask_EnvironmentId", newName: "IX_tableaubackgroundjob_EnvironmentId");
            migrationBuilder.RenameIndex("IX_backgroundertask_TableauProcessId", newName: "IX_tableaubackgroundjob_TableauProcessId");
            migrationBuilder.RenameIndex("IX_backgroundertask_EndTimestampUtc", newName: "IX_tableaubackgroundjob_EndTimestampUtc");
            migrationBuilder.RenameIndex("IX_backgroundertask_StartTimestampUtc", newName: "IX_tableaubackgroundjob_StartTimestampUtc");

            // Rename Index/Key Constraints
            migrationBuilder.Sql(@"alter table ""tableaubackgroundjob"" rename constraint ""PK_backgroundertask"" to ""PK_tableaubackgroundjob"";", suppressTransaction: false);
            migrationBuilder.Sql(@"alter table ""tableaubackgroundjob"" rename constraint ""FK_backgroundertask_serverenvironment_EnvironmentId"" to ""FK_tableaubackgroundjob_serverenvironment_EnvironmentId"";", suppressTransaction: false);
            migrationBuilder.Sql(@"alter table ""tableaubackgroundjob"" rename constraint ""FK_backgroundertask_tableauprocess_TableauProcessId"" to ""FK_tableaubackgroundjob_tableauprocess_TableauProcessId"";", suppressTransaction: false);
            migrationBuilder.Sql(@"alter table ""tableaubackgroundjob"" rename constraint ""UK_backgroundertask_EnvironmentId_TableauRequestId"" to ""UK_tableaubackgroundjob_EnvironmentId_TableauRequestId"";", suppressTransaction: false);

            // Rename Functions
            migrationBuilder.Sql(@"alter function ""backgroundertask_Duration"" rename to ""tableaubackgroundjob_Duration"";", suppressTransaction: false);
            migrationBuilder.Sql(@"alter trigger ""TRG_backgroundertask_Duration"" on ""tableaubackgroundjob"" rename to ""TRG_tableaubackgroundjob_Duration"";", suppressTransaction: false);

            // Rename Upsert Function
            migrationBuilder.Sql(@"alter function ""upsertbackgroundertasks"" rename to ""upserttableaubackgroundjobs"";", suppressTransaction: false);
            migrationBuilder.Sql(@"alter type ""backgroundertaskupsertstub"" rename to ""tableaubackgroundjobupsertstub"";", suppressTransaction: false);
            migrationBuilder.Sql(@"alter type ""tableaubackgroundjobupsertstub"" rename attribute ""TableauTaskId"" to ""TableauJobId"";", suppressTransaction: false);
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
            	""TableauProcessId""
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
            	s.""TableauProcessId""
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
            		""TableauProcessId"" = COALESCE(EXCLUDED.""TableauProcessId"", tableaubackgroundjob.""TableauProcessId"")
            	WHERE
            	(
            		tableaubackgroundjob.""EndTimestampUtc"",
            		tableaubackgroundjob.""ErrorMessage"",
            		tableaubackgroundjob.""StartTimestampUtc"",
            		tableaubackgroundjob.""Status"",
            		tableaubackgroundjob.""TableauJobId"",
            		tableaubackgroundjob.""Name"",
            		tableaubackgroundjob.""Type"",
            		tableaubackgroundjob.""TableauProcessId""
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
            		COALESCE(EXCLUDED.""TableauProcessId"", tableaubackgroundjob.""TableauProcessId"")
            	);

            -- Return upserted records.
            SELECT 
            	job.*
            FROM tableaubackgroundjob AS job,
            UNNEST(stubs) AS st
            WHERE job.""EnvironmentId"" = st.""EnvironmentId"" AND job.""TableauRequestId"" = st.""TableauRequestId"";

            $BODY$;", suppressTransaction: false);

            // HyperQueryExecution Changes
            migrationBuilder.RenameColumn("BackgroundTaskId", "hyperqueryexecution", "TableauBackgroundJobId");
            migrationBuilder.Sql(@"alter table ""hyperqueryexecution"" rename constraint ""FK_hyperqueryexecution_backgroundertask_BackgroundTaskId"" to ""FK_hyperqueryexecution_tableaubackgroundjob_BackgroundJobId"";", suppressTransaction: false);
            migrationBuilder.Sql(@"alter table ""hyperqueryexecution"" rename constraint ""CK_hyperqueryexecution_GatewayRequestId_BackgroundTaskId"" to ""CK_hyperqueryexecution_GatewayRequestId_BackgroundJobId"";", suppressTransaction: false);
            migrationBuilder.Sql(@"alter index ""IX_hyperqueryexecution_BackgroundTaskId"" rename to ""IX_hyperqueryexecution_BackgroundJobId"";", suppressTransaction: false);

            // ExtractRefresh/DailyAggregate Changes
            migrationBuilder.RenameColumn("TaskId", "extractrefresh", "JobId");
            migrationBuilder.RenameColumn("TotalExtractRefreshTaskDurationMilliseconds", "dailyaggregate", "TotalExtractRefreshJobDurationMilliseconds");
            migrationBuilder.Sql(@"alter table ""extractrefresh"" rename constraint ""FK_extractrefresh_backgroundertask_TaskId"" to ""FK_extractrefresh_tableaubackgroundjob_JobId"";", suppressTransaction: false);
            migrationBuilder.RenameIndex("IX_extractrefresh_TaskId", newName: "IX_extractrefresh_JobId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // ExtractRefresh/DailyAggregate Changes
            migrationBuilder.RenameIndex("IX_extractrefresh_JobId", newName: "IX_extractrefresh_TaskId");
            migrationBuilder.Sql(@"alter table ""extractrefresh"" rename constraint ""FK_extractrefresh_tableaubackgroundjob_JobId"" to ""FK_extractrefresh_backgroundertask_TaskId"";", suppressTransaction: false);
            migrationBuilder.RenameColumn("TotalExtractRefreshJobDurationMilliseconds", "dailyaggregate", "TotalExtractRefreshTaskDurationMilliseconds");
            migrationBuilder.RenameColumn("JobId", "extractrefresh", "TaskId");

            // HyperQueryExecution Changes
            migrationBuilder.Sql(@"alter index ""IX_hyperqueryexecution_BackgroundJobId"" rename to ""IX_hyperqueryexecution_BackgroundTaskId"";", suppressTransaction: false);
            migrationBuilder.Sql(@"alter table ""hyperqueryexecution"" rename constraint ""CK_hyperqueryexecution_GatewayRequestId_BackgroundJobId"" to ""CK_hyperqueryexecution_GatewayRequestId_BackgroundTaskId"";", suppressTransaction: false);
            migrationBuilder.Sql(@"alter table ""hyperqueryexecution"" rename constraint ""FK_hyperqueryexecution_tableaubackgroundjob_BackgroundJobId"" to ""FK_hyperqueryexecution_backgroundertask_BackgroundTaskId"";", suppressTransaction: false);
            migrationBuilder.RenameColumn("TableauBackgroundJobId", "hyperqueryexecution", "BackgroundTaskId");


            // Rename Upsert Function + Types
            migrationBuilder.Sql(@"alter type ""tableaubackgroundjobupsertstub"" rename attribute ""TableauJobId"" to ""TableauTaskId"";", suppressTransaction: false);
            migrationBuilder.Sql(@"alter type ""tableaubackgroundjobupsertstub"" rename to ""backgroundertaskupsertstub"";", suppressTransaction: false);
            migrationBuilder.Sql(@"alter function ""upserttableaubackgroundjobs"" rename to ""upsertbackgroundertasks"";", suppressTransaction: false);

            migrationBuilder.Sql(@"alter trigger ""TRG_tableaubackgroundjob_Duration"" on ""tableaubackgroundjob"" rename to ""TRG_backgroundertask_Duration"";", suppressTransaction: false);
            migrationBuilder.Sql(@"alter function ""tableaubackgroundjob_Duration"" rename to ""backgroundertask_Duration"";", suppressTransaction: false);

            // Rename Index/Key Constraints
            migrationBuilder.Sql(@"alter table ""tableaubackgroundjob"" rename constraint ""UK_tableaubackgroundjob_EnvironmentId_TableauRequestId"" to ""UK_backgroundertask_EnvironmentId_TableauRequestId"";", suppressTransaction: false);
            migrationBuilder.Sql(@"alter table ""tableaubackgroundjob"" rename constraint ""FK_tableaubackgroundjob_tableauprocess_TableauProcessId"" to ""FK_backgroundertask_tableauprocess_TableauProcessId"";", suppressTransaction: false);
            migrationBuilder.Sql(@"alter table ""tableaubackgroundjob"" rename constraint ""FK_tableaubackgroundjob_serverenvironment_EnvironmentId"" to ""FK_backgroundertask_serverenvironment_EnvironmentId"";", suppressTransaction: false);
            migrationBuilder.Sql(@"alter table ""tableaubackgroundjob"" rename constraint ""PK_tableaubackgroundjob"" to ""PK_backgroundertask"";", suppressTransaction: false);

            // Rename Table Indexes
            migrationBuilder.RenameIndex("IX_tableaubackgroundjob_StartTimestampUtc", newName: "IX_backgroundertask_StartTimestampUtc");
            migrationBuilder.RenameIndex("IX_tableaubackgroundjob_EndTimestampUtc", newName: "IX_backgroundertask_EndTimestampUtc");
            migrationBuilder.RenameIndex("IX_tableaubackgroundjob_TableauProcessId", newName: "IX_backgroundertask_TableauProcessId");
            migrationBuilder.RenameIndex("IX_tableaubackgroundjob_EnvironmentId", newName: "IX_backgroundertask_EnvironmentId");

            // Rename Table Columns
            migrationBuilder.RenameColumn("TableauJobId", "tableaubackgroundjob", "TableauTaskId");

            // Rename Tables
            migrationBuilder.RenameTable("tableaubackgroundjob", newName: "backgroundertask");
            migrationBuilder.RenameSequence("tableaubackgroundjob_Id_seq", newName: "backgroundertask_Id_seq");

            migrationBuilder.Sql(@"CREATE OR REPLACE FUNCTION public.upsertbackgroundertasks(
	stubs backgroundertaskupsertstub[])
    RETURNS SETOF backgroundertask 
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
INSERT INTO backgroundertask
(
	""EnvironmentId"",
	""TableauRequestId"",
	""EndTimestampUtc"",
	""ErrorMessage"",
	""StartTimestampUtc"",
	""Status"",
	""TableauTaskId"",
	""Name"",
	""Type"",
	""TableauProcessId""
)
SELECT
	s.""EnvironmentId"",
	s.""TableauRequestId"",
	s.""EndTimestampUtc"",
	s.""ErrorMessage"",
	s.""StartTimestampUtc"",
	COALESCE(s.""Status"", 0),
	s.""TableauTaskId"",
	s.""Name"",
	COALESCE(s.""Type"", 0),
	s.""TableauProcessId""
FROM ordered_stubs AS s
ON CONFLICT(""EnvironmentId"", ""TableauRequestId"")
	DO UPDATE
	SET
		""EndTimestampUtc"" = COALESCE(EXCLUDED.""EndTimestampUtc"", backgroundertask.""EndTimestampUtc""),
		""ErrorMessage"" = COALESCE(EXCLUDED.""ErrorMessage"", backgroundertask.""ErrorMessage""),
		""StartTimestampUtc"" = COALESCE(EXCLUDED.""StartTimestampUtc"", backgroundertask.""StartTimestampUtc""),
		-- Only allow status to overwrite to a more 'final' status to prevent data incorrectness with out-of-order start/end entries.
		""Status"" = CASE 
			WHEN EXCLUDED.""Status"" > backgroundertask.""Status"" 
				THEN EXCLUDED.""Status""
				ELSE backgroundertask.""Status""
			END,
		""TableauTaskId"" = COALESCE(EXCLUDED.""TableauTaskId"", backgroundertask.""TableauTaskId""),
		""Name"" = COALESCE(EXCLUDED.""Name"", backgroundertask.""Name""),
		""Type"" = COALESCE(EXCLUDED.""Type"", backgroundertask.""Type""),
		""TableauProcessId"" = COALESCE(EXCLUDED.""TableauProcessId"", backgroundertask.""TableauProcessId"")
	WHERE
	(
		backgroundertask.""EndTimestampUtc"",
		backgroundertask.""ErrorMessage"",
		backgroundertask.""StartTimestampUtc"",
		backgroundertask.""Status"",
		backgroundertask.""TableauTaskId"",
		backgroundertask.""Name"",
		backgroundertask.""Type"",
		backgroundertask.""TableauProcessId""
	)
	IS DISTINCT FROM
	(
		COALESCE(EXCLUDED.""EndTimestampUtc"", backgroundertask.""EndTimestampUtc""),
		COALESCE(EXCLUDED.""ErrorMessage"", backgroundertask.""ErrorMessage""),
		COALESCE(EXCLUDED.""StartTimestampUtc"", backgroundertask.""StartTimestampUtc""),
		COALESCE(EXCLUDED.""Status"", backgroundertask.""Status""),
		COALESCE(EXCLUDED.""TableauTaskId"", backgroundertask.""TableauTaskId""),
		COALESCE(EXCLUDED.""Name"", backgroundertask.""Name""),
		COALESCE(EXCLUDED.""Type"", backgroundertask.""Type""),
		COALESCE(EXCLUDED.""TableauProcessId"", backgroundertask.""TableauProcessId"")
	);
	
-- Return upserted records.
SELECT 
	task.*
FROM backgroundertask AS task,
UNNEST(stubs) AS st
WHERE task.""EnvironmentId"" = st.""EnvironmentId"" AND task.""TableauRequestId"" = st.""TableauRequestId"";

$BODY$;", suppressTransaction: false);
        }
    }
}
