#pragma warning disable 1591

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    using System;
    using Microsoft.EntityFrameworkCore.Migrations;
    using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

    public partial class HyperQueryExecutionAndStubbing : Migration
    {
        /// <summary>
        /// Relies on objects it does not create already being in place: the tableauprocess and
        /// server tables, the gatewayrequest_Duration and backgroundertask_Duration functions, and
        /// the trigger functions used by the recreated triggers, because CREATE TRIGGER needs its
        /// function to exist.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "hyperspoolingincidentcontext");

            migrationBuilder.DropTable(
                name: "hyperqueryexecution");

            // Dropping the table also drops any trigger defined on it, so the function is no
            // longer referenced at this point; IF EXISTS keeps the statement from failing when the
            // function is absent.
            migrationBuilder.Sql(@"DROP FUNCTION IF EXISTS ""hyperqueryexecution_Duration"";");

            // Recreated with an identity key; IdentityByDefaultColumn lets inserts omit Id while
            // still accepting an explicit value.
            migrationBuilder.CreateTable(
                name: "temprequestvizqlsession",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    CreatedTimestampUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    IsUsed = table.Column<bool>(type: "boolean", nullable: false),
                    ServerEnvironmentId = table.Column<int>(type: "integer", nullable: false),
                    TableauProcessId = table.Column<int>(type: "integer", nullable: true),
                    TableauRequestId = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: true),
                    TimestampUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    VizQLSessionId = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_temprequestvizqlsession", x => x.Id);
                    // Restrict makes PostgreSQL refuse to delete a tableauprocess row while any
                    // row here points at it; rows with a null TableauProcessId are not checked.
                    table.ForeignKey(
                        name: "FK_temprequestvizqlsession_tableauprocess_TableauProcessId",
                        column: x => x.TableauProcessId,
                        principalTable: "tableauprocess",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // One single-column index per lookup column; the composite index further down serves
            // filters on CreatedTimestampUtc and IsUsed together.
            migrationBuilder.CreateIndex(
                name: "IX_temprequestvizqlsession_CreatedTimestampUtc",
                table: "temprequestvizqlsession",
                column: "CreatedTimestampUtc");

            migrationBuilder.CreateIndex(
                name: "IX_temprequestvizqlsession_IsUsed",
                table: "temprequestvizqlsession",
                column: "IsUsed");

            migrationBuilder.CreateIndex(
                name: "IX_temprequestvizqlsession_ServerEnvironmentId",
                table: "temprequestvizqlsession",
                column: "ServerEnvironmentId");

            migrationBuilder.CreateIndex(
                name: "IX_temprequestvizqlsession_TableauProcessId",
                table: "temprequestvizqlsession",
                column: "TableauProcessId");

            migrationBuilder.CreateIndex(
                name: "IX_temprequestvizqlsession_TableauRequestId",
                table: "temprequestvizqlsession",
                column: "TableauRequestId");

            migrationBuilder.CreateIndex(
                name: "IX_temprequestvizqlsession_TimestampUtc",
                table: "temprequestvizqlsession",
                column: "TimestampUtc");

            // The exact lowercase name matters because the CLUSTER statement below refers to this
            // index by name.
            migrationBuilder.CreateIndex(
                name: "ix_temprequestvizqlsession_createdtimestamputc_isused",
                table: "temprequestvizqlsession",
                columns: new[] { "CreatedTimestampUtc", "IsUsed" });

            // CLUSTER ON only records this index as the default for later CLUSTER commands; it
            // does not reorder existing rows now.
            migrationBuilder.Sql(
                @"ALTER TABLE ""temprequestvizqlsession"" CLUSTER ON ix_temprequestvizqlsession_createdtimestamputc_isused;");

            // PostgreSQL treats NULLs as distinct in unique constraints, so rows whose
            // VizQLSessionId or TableauRequestId is null never collide here.
            migrationBuilder.AddUniqueConstraint(
                name: "temprequestvizqlsession_ServerEnvironmentId_VizQLSessionId__key",
                table: "temprequestvizqlsession",
                columns: new[] { "ServerEnvironmentId", "VizQLSessionId", "TableauRequestId" });

            // Same staging pattern as the table above, but keyed by ServerId instead of
            // ServerEnvironmentId and without a unique constraint.
            migrationBuilder.CreateTable(
                name: "temptableauusernametableaurequestid",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    CreatedTimestampUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    IsUsed = table.Column<bool>(type: "boolean", nullable: false),
                    ServerId = table.Column<int>(type: "integer", nullable: false),
                    TableauRequestId = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: true),
                    TableauUserDomain = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    TableauUsername = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    TimestampUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableauusernametableaurequestid", x => x.Id);
                    // NoAction, unlike Restrict above, defers the check to the end of the
                    // statement, so deleting a server row fails only if references to it still
                    // remain at that point.
                    table.ForeignKey(
                        name: "FK_tableauusernametableaurequestid_server_ServerId",
                        column: x => x.ServerId,
                        principalTable: "server",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.NoAction);
                });

            migrationBuilder.CreateIndex(
                name: "IX_tableauusernametableaurequestid_ServerId",
                table: "temptableauusernametableaurequestid",
                column: "ServerId");

            migrationBuilder.CreateIndex(
                name: "IX_temptableauusernametableaurequestid_CreatedTimestampUtc",
                table: "temptableauusernametableaurequestid",
                column: "CreatedTimestampUtc");

            migrationBuilder.CreateIndex(
                name: "IX_temptableauusernametableaurequestid_IsUsed",
                table: "temptableauusernametableaurequestid",
                column: "IsUsed");

            migrationBuilder.CreateIndex(
                name: "IX_temptableauusernametableaurequestid_TableauRequestId",
                table: "temptableauusernametableaurequestid",
                column: "TableauRequestId");

            migrationBuilder.CreateIndex(
                name: "IX_temptableauusernametableaurequestid_TableauUserDomain",
                table: "temptableauusernametableaurequestid",
                column: "TableauUserDomain");

            migrationBuilder.CreateIndex(
                name: "IX_temptableauusernametableaurequestid_TableauUsername",
                table: "temptableauusernametableaurequestid",
                column: "TableauUsername");

            migrationBuilder.CreateIndex(
                name: "IX_temptableauusernametableaurequestid_TimestampUtc",
                table: "temptableauusernametableaurequestid",
                column: "TimestampUtc");

            // This name is exactly 63 characters, PostgreSQL's identifier length limit, so any
            // longer name would be truncated.
            migrationBuilder.CreateIndex(
                name: "ix_temptableauusernametableaurequestid_createdtimestamputc_isus",
                table: "temptableauusernametableaurequestid",
                columns: new[] { "CreatedTimestampUtc", "IsUsed" });

            // Each NULL is replaced by a placeholder (0, an empty string or the current UTC time),
            // because the NOT NULL changes below fail while any NULL remains.
            migrationBuilder.Sql(@"UPDATE gatewayrequest SET ""ResponseContentLength"" = 0 WHERE ""ResponseContentLength"" IS NULL;");

            migrationBuilder.Sql(@"UPDATE gatewayrequest SET ""ResponseCode"" = 0 WHERE ""ResponseCode"" IS NULL;");

            migrationBuilder.Sql(@"UPDATE gatewayrequest SET ""RequestContentLength"" = 0 WHERE ""RequestContentLength"" IS NULL;");

            migrationBuilder.Sql(@"UPDATE gatewayrequest SET ""Port"" = 0 WHERE ""Port"" IS NULL;");

            // now() returns the transaction start time, so inside one transaction both timestamp
            // backfills use the same instant. The Duration trigger still exists here and fires on
            // these updates, so a row that had both timestamps null ends with Duration 0.
            migrationBuilder.Sql(@"UPDATE gatewayrequest SET ""StartTimestampUtc"" = now() at time zone 'utc' WHERE ""StartTimestampUtc"" IS NULL;");

            migrationBuilder.Sql(@"UPDATE gatewayrequest SET ""EndTimestampUtc"" = now() at time zone 'utc' WHERE ""EndTimestampUtc"" IS NULL;");

            migrationBuilder.Sql(@"UPDATE gatewayrequest SET ""Url"" = '' WHERE ""Url"" IS NULL;");

            migrationBuilder.Sql(@"UPDATE gatewayrequest SET ""HttpMethod"" = '' WHERE ""HttpMethod"" IS NULL;");

            // The trigger names StartTimestampUtc and EndTimestampUtc in its UPDATE OF clause, and
            // PostgreSQL refuses to alter the type of a column that a trigger definition depends
            // on, so the trigger is dropped before the AlterColumn calls and recreated after them.
            migrationBuilder.Sql(@"DROP TRIGGER ""TRG_gatewayrequest_Duration"" ON gatewayrequest;");

            // Each AlterColumn keeps the type and only removes nullability; it succeeds because
            // the matching backfill above cleared every NULL.
            migrationBuilder.AlterColumn<long>(
                name: "ResponseContentLength",
                table: "gatewayrequest",
                type: "bigint",
                nullable: false,
                oldClrType: typeof(long),
                oldNullable: true);

            migrationBuilder.AlterColumn<int>(
                name: "ResponseCode",
                table: "gatewayrequest",
                type: "integer",
                nullable: false,
                oldClrType: typeof(int),
                oldNullable: true);

            migrationBuilder.AlterColumn<long>(
                name: "RequestContentLength",
                table: "gatewayrequest",
                type: "bigint",
                nullable: false,
                oldClrType: typeof(long),
                oldNullable: true);

            migrationBuilder.AlterColumn<int>(
                name: "Port",
                table: "gatewayrequest",
                type: "integer",
                nullable: false,
                oldClrType: typeof(int),
                oldNullable: true);

            migrationBuilder.AlterColumn<DateTime>(
                name: "StartTimestampUtc",
                table: "gatewayrequest",
                type: "timestamp with time zone",
                nullable: false,
                oldClrType: typeof(DateTime),
                oldNullable: true);

            migrationBuilder.AlterColumn<DateTime>(
                name: "EndTimestampUtc",
                table: "gatewayrequest",
                type: "timestamp with time zone",
                nullable: false,
                oldClrType: typeof(DateTime),
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "Url",
                table: "gatewayrequest",
                type: "text",
                nullable: false,
                oldClrType: typeof(string),
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "HttpMethod",
                table: "gatewayrequest",
                type: "text",
                nullable: false,
                oldClrType: typeof(string),
                oldNullable: true);

            // The function is created after the trigger, so it must already exist from before;
            // DROP TRIGGER above left it in place, and the CREATE OR REPLACE that follows
            // redefines its body without breaking the trigger.
            migrationBuilder.Sql(@"CREATE TRIGGER ""TRG_gatewayrequest_Duration""
    BEFORE INSERT OR UPDATE OF ""StartTimestampUtc"", ""EndTimestampUtc""
    ON public.gatewayrequest
    FOR EACH ROW
    EXECUTE FUNCTION public.""gatewayrequest_Duration""();");

            // Duration is the number of milliseconds between the two timestamps: a start of
            // 10:00:00.000 and an end of 10:00:01.250 give 1.25 seconds times 1000, which is 1250.
            // As a BEFORE trigger it writes the value into NEW before the row is stored, and a
            // NULL timestamp makes Duration NULL.
            migrationBuilder.Sql(@"CREATE OR REPLACE FUNCTION public.""gatewayrequest_Duration""()
    RETURNS trigger
    LANGUAGE 'plpgsql'
    COST 100
    IMMUTABLE NOT LEAKPROOF
AS $BODY$
BEGIN

    NEW.""Duration"" = CAST((EXTRACT('epoch' FROM NEW.""EndTimestampUtc"") - EXTRACT('epoch' FROM NEW.""StartTimestampUtc"")) * 1000 AS bigint);
    RETURN NEW;

END
$BODY$;
");

            // Add the journal function
            migrationBuilder.Sql(@"
create or replace function gatewayrequest_journal_vizqlsessionid_update() returns trigger
    cost 1
    language plpgsql
as
$$
BEGIN
    --If the gateway request got assigned a vizQLSession, Journal it as added
    if (new.""VizQLSessionId"" is not null and old.""VizQLSessionId"" is null)
    THEN
        insert into gatewayrequestsessionleveljournal(""VizQLSessionId"", ""GatewayRequestId"", ""RequestDuration"",
                                                      ""StartTimestampUtc"", ""Action"", ""EndTimestampUtc"", ""TableauUsername"", ""TableauUserDomain"")
        values(new.""VizQLSessionId"",
                new.""Id"",
                new.""Duration"" * '1 millisecond'::interval,
                new.""StartTimestampUtc"",
                1,
                new.""EndTimestampUtc"",
                new.""TableauUsername"",
                new.""TableauUserDomain"");

            --If the gateway request moved from one session to another, Journal the new sessionId as added and the old one as deleted
    ELSEIF(new.""VizQLSessionId"" is not null and old.""VizQLSessionId"" is not null and
            new.""VizQLSessionId"" <> old.""VizQLSessionId"")
    THEN
        insert into gatewayrequestsessionleveljournal(""VizQLSessionId"", ""GatewayRequestId"", ""RequestDuration"",
                                                      ""StartTimestampUtc"", ""Action"", ""EndTimestampUtc"",
                                                      ""TableauUsername"", ""TableauUserDomain"")
        values(new.""VizQLSessionId"",
                new.""Id"",
                new.""Duration"" * '1 millisecond'::interval,
                new.""StartTimestampUtc"",
                1,
                new.""EndTimestampUtc"",
                new.""TableauUsername"",
                new.""TableauUserDomain"");

            insert into gatewayrequestsessionleveljournal(""VizQLSessionId"",
                                                          ""Action"")
        values(old.""VizQLSessionId"",
                3);
            --Insert a journal entry record if the UserName or the Domain was updated. This will let the aggregation procedure pick it up.
       ELSEIF((new.""TableauUsername"" <> old.""TableauUsername"") or(new.""TableauUserDomain"" <> old.""TableauUserDomain""))
        THEN
            insert into gatewayrequestsessionleveljournal(""VizQLSessionId"", ""GatewayRequestId"", ""RequestDuration"",
                                                          ""StartTimestampUtc"", ""Action"", ""EndTimestampUtc"",
                                                          ""TableauUsername"", ""TableauUserDomain"")
            values(new.""VizQLSessionId"",
                    null,
                    0 * '1 millisecond'::interval,
                    null,
                    1,
                    null,
                    new.""TableauUsername"",
                    new.""TableauUserDomain"");
            END IF;

            return new;

            END
$$;
            ");

            // Add the server denormalization
            migrationBuilder.AddColumn<int>(
                name: "ServerId",
                table: "gatewayrequest",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            // For existing data we may not have a correct previous session but assume that a retrieved Session will always represent
            // the "most recently" started one
            migrationBuilder.AddColumn<DateTime>(
                name: "NewestVizQLSessionTimestamp",
                table: "gatewayrequest",
                type: "timestamp with time zone",
                nullable: true);

            // ServerId was just added as NOT NULL with default 0, so every existing row starts at
            // 0. This copies the owning process's server through TableauProcessId, and rows whose
            // TableauProcessId is null or unmatched stay at 0. It must run before TableauProcessId
            // is dropped further down.
            migrationBuilder.Sql(
                @"UPDATE gatewayrequest g SET ""ServerId"" = p.""ServerId"" FROM tableauprocess p WHERE g.""TableauProcessId"" = p.""Id"";");

            migrationBuilder.CreateIndex(name: "IX_gatewayrequest_ServerId", table: "gatewayrequest", column: "ServerId");
            // Adding the foreign key validates every existing row, so each ServerId, including any
            // left at 0 by the backfill, must match a server row for this step to succeed.
            migrationBuilder.AddForeignKey(
                name: "FK_gatewayrequest_server_ServerId",
                table: "gatewayrequest",
                column: "ServerId",
                principalTable: "server",
                principalColumn: "Id",
                onDelete: ReferentialAction.NoAction);
            migrationBuilder.CreateIndex(
                name: "IX_gatewayrequest_ServerId_RequestType",
                table: "gatewayrequest",
                columns: new[] { "ServerId", "RequestType" });
            // Creating the constraint fails if existing rows already repeat the same ServerId,
            // TableauRequestId and StartTimestampUtc; rows with a null TableauRequestId never
            // conflict.
            migrationBuilder.AddUniqueConstraint(
                name: "UK_gatewayrequest_ServerId_TableauRequestId_StartTimestampUtc",
                table: "gatewayrequest", columns: new[] { "ServerId", "TableauRequestId", "StartTimestampUtc" });

            // The foreign key and index on EnvironmentId are removed explicitly before the column
            // itself is dropped.
            migrationBuilder.DropForeignKey(
                name: "FK_gatewayrequest_serverenvironment_EnvironmentId",
                table: "gatewayrequest");

            migrationBuilder.DropIndex(
                name: "IX_gatewayrequest_EnvironmentId",
                table: "gatewayrequest");

            migrationBuilder.DropColumn(
                name: "EnvironmentId",
                table: "gatewayrequest");

            migrationBuilder.DropForeignKey(
                name: "FK_gatewayrequest_tableauprocess_TableauProcessId",
                table: "gatewayrequest");

            migrationBuilder.DropIndex(
                name: "IX_gatewayrequest_TableauProcessId",
                table: "gatewayrequest");

            // Dropped only after the ServerId backfill above has read it.
            migrationBuilder.DropColumn(
                name: "TableauProcessId",
                table: "gatewayrequest");

            migrationBuilder.DropColumn(
                name: "InsertedAtTimestampUtc",
                table: "gatewayrequest");

            // Background Task Changes

            // Update the Tableau TaskId to always be 0 if not exists -> we know this isn't the best approach but we have to do it this way
            // as there isn't an external id for the BackgroundTask
            migrationBuilder.Sql(@"UPDATE backgroundertask SET ""TableauTaskId"" = 0 WHERE ""TableauTaskId"" IS NULL;");

            // Dropped before the TableauTaskId change and recreated right after with the same
            // definition, calling backgroundertask_Duration, which is redefined next.
            migrationBuilder.Sql(@"DROP TRIGGER ""TRG_backgroundertask_Duration"" ON backgroundertask;");
            // Succeeds because the UPDATE above set every NULL TableauTaskId to 0.
            migrationBuilder.AlterColumn<int>(
                name: "TableauTaskId",
                table: "backgroundertask",
                type: "integer",
                nullable: false,
                oldClrType: typeof(int),
                oldNullable: true);

            migrationBuilder.Sql(
                @"CREATE TRIGGER ""TRG_backgroundertask_Duration""
    BEFORE INSERT OR UPDATE OF ""StartTimestampUtc"", ""EndTimestampUtc""
    ON public.backgroundertask
    FOR EACH ROW
    EXECUTE FUNCTION public.""backgroundertask_Duration""();");

            // Uses the same millisecond calculation as gatewayrequest_Duration and writes the
            // result into backgroundertask rows before they are stored.
            migrationBuilder.Sql(
                @"CREATE OR REPLACE FUNCTION public.""backgroundertask_Duration""()
    RETURNS trigger
    LANGUAGE 'plpgsql'
    COST 100
    IMMUTABLE NOT LEAKPROOF
AS $BODY$
BEGIN

    NEW.""Duration"" = CAST((EXTRACT('epoch' FROM NEW.""EndTimestampUtc"") - EXTRACT('epoch' FROM NEW.""StartTimestampUtc"")) * 1000 AS bigint);
    RETURN NEW;

END
$BODY$;
");

            // Because the gateway request trigger was updated we need to refresh the triggers to get the new columns into it
            migrationBuilder.Sql(@"DROP TRIGGER trg_gatewayrequest_tableauviewid_update ON gatewayrequest;");
            // Dropped after its trigger, because PostgreSQL will not drop a function that a
            // trigger still uses unless CASCADE is given.
            migrationBuilder.Sql(@"DROP FUNCTION IF EXISTS gatewayrequest_journal_tableauviewid_update;");

            migrationBuilder.Sql(@"DROP TRIGGER trg_gatewayrequest_initialloadrequest_history ON gatewayrequest;");
            // Recreated as an AFTER INSERT row trigger, so it fires once for each inserted row
            // after that row is stored and cannot change it.
            migrationBuilder.Sql(
                @"CREATE TRIGGER trg_gatewayrequest_initialloadrequest_history
    AFTER INSERT
    ON public.gatewayrequest
    FOR EACH ROW
    EXECUTE FUNCTION public.gatewayrequest_initialloadrequest_history();");

            migrationBuilder.Sql(@"DROP TRIGGER trg_gatewayrequest_increment_journal ON gatewayrequest;");
            // Also AFTER INSERT per row; like the trigger above, it runs after the BEFORE INSERT
            // Duration trigger and so sees the computed Duration.
            migrationBuilder.Sql(
                @"CREATE TRIGGER trg_gatewayrequest_increment_journal
    AFTER INSERT
    ON public.gatewayrequest
    FOR EACH ROW
    EXECUTE FUNCTION public.gatewayrequest_journal_increment();");

            // Add the denormed serverId and ProcessIndex
            migrationBuilder.AddColumn<int>(
                name: "ServerId",
                table: "backgroundertask",
                type: "integer",
                nullable: false,
                defaultValue: 0);
            // ProcessIndex starts at 0 for every existing row and is filled from
            // tableauprocess.Index by the next statement.
            migrationBuilder.AddColumn<long>(
                name: "ProcessIndex",
                table: "backgroundertask",
                type: "bigint",
                nullable: false,
                defaultValue: 0L);

            // Copies the server and the process index in one pass through TableauProcessId; rows
            // with no matching process keep 0 in both. This has to run before TableauProcessId is
            // dropped below.
            migrationBuilder.Sql(
                @"UPDATE backgroundertask b SET ""ServerId"" = p.""ServerId"", ""ProcessIndex"" = p.""Index"" FROM tableauprocess p WHERE b.""TableauProcessId"" = p.""Id"";");

            migrationBuilder.CreateIndex(name: "IX_backgroundertask_ServerId", table: "backgroundertask", column: "ServerId");
            // As for gatewayrequest, the key is checked against existing rows, so every ServerId
            // value must exist in server.
            migrationBuilder.AddForeignKey(
                name: "FK_backgroundertask_server_ServerId",
                table: "backgroundertask",
                column: "ServerId",
                principalTable: "server",
                principalColumn: "Id",
                onDelete: ReferentialAction.NoAction);

            // This unique constraint covers EnvironmentId, so it is removed before that column is
            // dropped.
            migrationBuilder.DropUniqueConstraint(
                name: "UK_backgroundertask_EnvironmentId_TableauRequestId",
                table: "backgroundertask");

            migrationBuilder.DropForeignKey(
                name: "FK_backgroundertask_serverenvironment_EnvironmentId",
                table: "backgroundertask");

            migrationBuilder.DropIndex(
                name: "IX_backgroundertask_EnvironmentId",
                table: "backgroundertask");

            migrationBuilder.DropColumn(
                name: "EnvironmentId",
                table: "backgroundertask");

            migrationBuilder.DropForeignKey(
                name: "FK_backgroundertask_tableauprocess_TableauProcessId",
                table: "backgroundertask");

            migrationBuilder.DropIndex(
                name: "IX_backgroundertask_TableauProcessId",
                table: "backgroundertask");

            migrationBuilder.DropColumn(
                name: "TableauProcessId",
                table: "backgroundertask");

            migrationBuilder.DropColumn(
                name: "InsertedAtTimestampUtc",
                table: "backgroundertask");

            // TableauRequestId is removed from backgroundertask entirely, not only from the
            // constraint dropped above.
            migrationBuilder.DropColumn(
                name: "TableauRequestId",
                table: "backgroundertask");

            // Handle VizQLSession namespace changes -> ADO has been updated with ADOProcessId instead of ProcessId. -1 was
            // a magic number which can't be represented.
            migrationBuilder.Sql(@"
CREATE OR REPLACE FUNCTION public.upsertvizqlsessions(
	stubs vizqlsessionupsertstub[])
    RETURNS SETOF vizqlsession
    LANGUAGE 'sql'
    COST 100
    VOLATILE PARALLEL UNSAFE
    ROWS 1000

AS $BODY$

-- Upsert Statement ON CONFLICT we MERGE
INSERT INTO vizqlsession (""EnvironmentId"", ""VizQLSessionId"", ""TableauProcessId"", ""InitialTableauViewId"", ""Type"")
SELECT
    x.env_id,
    x.id,
    x.process_id,
    x.initial_view_id,
    x.type
FROM unnest(stubs)
         AS x
ON CONFLICT (""EnvironmentId"", UPPER(""VizQLSessionId""))
    DO UPDATE
    SET ""TableauProcessId""     = coalesce(EXCLUDED.""TableauProcessId"", ""vizqlsession"".""TableauProcessId""),
        ""InitialTableauViewId"" = coalesce(EXCLUDED.""InitialTableauViewId"", ""vizqlsession"".""InitialTableauViewId""),
        ""Type""                 = EXCLUDED.""Type"";

-- Handle linking to parent sessions
UPDATE vizqlsession AS up
SET ""ParentVizQLSessionId"" = p.""Id""
FROM (
         SELECT c.""Id"" AS childid, st.parent_vizql_session_id as parenttableausesionid, c.""EnvironmentId""
         FROM UNNEST(stubs) AS st
         INNER JOIN vizqlsession c ON UPPER(c.""VizQLSessionId"") = UPPER(st.id) AND c.""EnvironmentId"" = st.env_id
         for no key update
     ) c
    INNER JOIN vizqlsession p ON UPPER(p.""VizQLSessionId"") = UPPER(c.parenttableausesionid) AND p.""EnvironmentId"" = c.""EnvironmentId""
WHERE up.""Id"" = c.childid;

-- return sessions
SELECT s.*
FROM vizqlsession AS s,
     UNNEST(stubs) AS st
WHERE s.""EnvironmentId"" = st.env_id
  AND UPPER(s.""VizQLSessionId"") = UPPER(st.id);

$BODY$;
");

            // Update the VizQLSessionStoredProcedure
            migrationBuilder.Sql(@"CREATE OR REPLACE PROCEDURE public.rebuild_vizqlsessionsummary(
)
    LANGUAGE 'plpgsql'
AS
$BODY$
BEGIN

    TRUNCATE TABLE vizqlsessionsummary;

    WITH tmp_vizqlsessionsummary AS (
        SELECT g.""VizQLSessionId""                  AS ""VizQLSessionId"",
               SUM(g.""Duration"")                   AS duration,
               COUNT(*)                            AS count,
               MAX(g.""TableauUsername"")            AS tableauusername,
               MAX(g.""TableauUserDomain"")          AS tableauuserdomain,
               MAX(g.""EndTimestampUtc"")            AS maxendtime,
               MIN(g.""StartTimestampUtc"")          AS minstarttime,
               MAX(g.""StartTimestampUtc"")          AS maxstarttime,
               MAX(g.""Duration"")                   AS maxduration,
               MAX(g.""InitialLoadRequestCategory"") AS worstinitialload
        FROM gatewayrequest g
        WHERE g.""VizQLSessionId"" IS NOT NULL
        GROUP BY g.""VizQLSessionId""
    ),
     clear_journal_table AS (
         DELETE FROM gatewayrequestsessionleveljournal WHERE TRUE
     )
    INSERT
    INTO vizqlsessionsummary AS vs(""Id"",
                                   ""RequestDurationSum"",
                                   ""SessionDuration"",
                                   ""RequestCount"",
                                   ""LatestRequestStartTimestampUtc"",
                                   ""LongestRequestDuration"",
                                   ""TableauUsername"",
                                   ""TableauUserDomain"",
                                   ""StartTimestampUtc"",
                                   ""EndTimestampUtc"",
                                   ""WorstInitialLoadCategory"")
    SELECT ""VizQLSessionId"",
           duration,
           CAST((EXTRACT('epoch' FROM maxendtime) - EXTRACT('epoch' FROM minstarttime)) *
                1000 AS bigint)
               AS sessionDuration,
           count,
           maxstarttime,
           maxduration,
           tableauusername,
           tableauuserdomain,
           minstarttime,
           maxendtime,
           coalesce(worstinitialload, 0)
    FROM tmp_vizqlsessionsummary;

END;

$BODY$;");

            // Drop the Upsert functions and types
            migrationBuilder.Sql(@"DROP FUNCTION IF EXISTS public.upsertgatewayrequests;");
            // Each stub type is dropped after the function that uses it as a parameter type,
            // because PostgreSQL refuses to drop a type still used by a function unless CASCADE is
            // given.
            migrationBuilder.Sql(@"DROP TYPE IF EXISTS public.gatewayrequestupsertstub;");
            migrationBuilder.Sql(@"DROP FUNCTION IF EXISTS public.upsertbackgroundertasks;");
            migrationBuilder.Sql(@"DROP TYPE IF EXISTS public.backgroundertaskupsertstub;");

            // Added as a nullable bigint, so existing sessions get NULL.
            migrationBuilder.AddColumn<long>(
                name: "Duration",
                table: "vizqlsession",
                nullable: true);

            // Uses the same millisecond calculation as the other Duration functions and reads
            // StartTimestampUtc and EndTimestampUtc from the row it receives as NEW.
            migrationBuilder.Sql(@"CREATE OR REPLACE FUNCTION public.""vizqlsession_Duration""()
    RETURNS trigger
    LANGUAGE 'plpgsql'
    COST 100
    IMMUTABLE NOT LEAKPROOF
AS $BODY$
BEGIN

    NEW.""Duration"" = CAST((EXTRACT('epoch' FROM NEW.""EndTimestampUtc"") - EXTRACT('epoch' FROM NEW.""StartTimestampUtc"")) * 1000 AS bigint);
    RETURN NEW;

END
$BODY$;
");
        }
    }
}
