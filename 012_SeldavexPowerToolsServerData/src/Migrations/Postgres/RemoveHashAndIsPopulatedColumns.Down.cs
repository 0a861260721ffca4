/*
 * Undoes the removal of the per-row "Hash" columns and "IsPopulated" flags from the Tableau
 * metadata tables. On each affected table it restores a nullable 32-character "Hash" column with a
 * unique index and re-adds "IsPopulated" as a non-null boolean defaulting to false. It drops the
 * multi-column indexes keyed on a parent id, and rebuilds the PostgreSQL composite types and SQL
 * upsert functions so they resolve conflicts on "Hash" again. It also recreates the
 * tableaudataconnection table and links tableaudataquery rows to it. The steps depend on their
 * order: functions are dropped before the types in their signatures, and columns exist before the
 * indexes and functions that use them.
 */
using System;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class RemoveHashAndIsPopulatedColumns : Migration
    {
        /// <summary>
        /// The builder queues each operation and runs them in the order written. Several raw Sql
        /// steps reference columns or types created by earlier calls, so moving a step above its
        /// dependency makes the migration fail partway.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The column is nullable so existing rows can take it without a value. In PostgreSQL,
            // a unique index allows any number of NULLs, so the index below does not reject those
            // rows.
            migrationBuilder.AddColumn<string>(
                name: "Hash",
                table: "tableauview",
                type: "character varying(32)",
                maxLength: 32,
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_tableauview_Hash",
                table: "tableauview",
                column: "Hash",
                unique: true);

            // DropIndex emits a plain DROP INDEX, so each of these indexes must exist or the
            // migration stops here.
            migrationBuilder.DropIndex(
                name: "IX_tableauview_WorkbookId_ContentUrl",
                table: "tableauview");

            migrationBuilder.DropIndex(
                name: "IX_tableauview_WorkbookId_TableauViewId",
                table: "tableauview");

            migrationBuilder.DropIndex(
                name: "IX_tableauview_WorkbookId_TableauViewLuid",
                table: "tableauview");

            // Dropping and then re-adding the column, rather than altering it, discards every
            // stored flag: after the AddColumn below, every existing view row reads false.
            migrationBuilder.DropColumn(
                name: "IsPopulated",
                table: "tableauview");

            migrationBuilder.AddColumn<bool>(
                name: "IsPopulated",
                table: "tableauview",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // Same reset as for tableauview: every existing workbook row ends with IsPopulated =
            // false.
            migrationBuilder.DropColumn(
                name: "IsPopulated",
                table: "tableauworkbook");

            migrationBuilder.AddColumn<bool>(
                name: "IsPopulated",
                table: "tableauworkbook",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<string>(
                name: "Hash",
                table: "tableauworkbook",
                type: "character varying(32)",
                maxLength: 32,
                nullable: true);

            // The unique index is created before the workbook indexes are dropped, so the table
            // always carries at least one index during the migration.
            migrationBuilder.CreateIndex(
                name: "IX_tableauworkbook_Hash",
                table: "tableauworkbook",
                column: "Hash",
                unique: true);

            migrationBuilder.DropIndex(
                name: "IX_tableauworkbook_SiteId_ContentUrl",
                table: "tableauworkbook");

            migrationBuilder.DropIndex(
                name: "IX_tableauworkbook_SiteId_TableauWorkbookId",
                table: "tableauworkbook");

            migrationBuilder.DropIndex(
                name: "IX_tableauworkbook_SiteId_TableauWorkbookLuid",
                table: "tableauworkbook");

            // The full argument list is required to identify the function. Without IF EXISTS, this
            // statement fails if the function is already gone.
            migrationBuilder.Sql(@"
DROP FUNCTION public.generate_hash_tableaudataquery(integer, text, text, text)");
            // IF EXISTS lets this step succeed whether or not the column is present, so the ADD
            // COLUMN that follows always starts from a table without "Hash".
            migrationBuilder.Sql("ALTER TABLE public.tableaudataquery DROP COLUMN IF EXISTS \"Hash\";");

            migrationBuilder.Sql(@"
ALTER TABLE public.tableaudataquery
    ADD COLUMN ""Hash"" character varying(32) COLLATE pg_catalog.""default"";");

            // ON CONFLICT ("Hash") in upserttableaudataqueries needs a unique index on that column
            // as its arbiter; without this index, every call to the function raises an error.
            migrationBuilder.Sql(@"
CREATE UNIQUE INDEX ""IX_tableaudataquery_Hash""
    ON public.tableaudataquery USING btree
    (""Hash"" COLLATE pg_catalog.""default"" ASC NULLS LAST)
    TABLESPACE pg_default;
");
            // Drop function
            migrationBuilder.Sql(
                "DROP FUNCTION public.get_or_insert_tableaudataquery(tableaudataqueryupsert[]);");
            // The type cannot be dropped while a function signature uses it, which is why
            // get_or_insert_tableaudataquery is dropped just above. The recreated type gains the
            // "Hash" attribute that the upsert reads.
            migrationBuilder.Sql(@"
DROP TYPE public.tableaudataqueryupsert;
CREATE TYPE public.tableaudataqueryupsert AS
(
    ""EnvironmentId"" integer,
    ""DataSourceAttributes"" text,
    ""ProtocolAttributes"" text,
    ""QueryText"" text,
    ""Hash"" character varying(32)
);");

            // The first SELECT locks existing rows whose hash appears in the input, in hash order.
            // The INSERT is also ordered by hash, so concurrent callers take row locks in the same
            // sequence. On conflict, COALESCE keeps stored values where the incoming field is
            // null; for example, an incoming null QueryText leaves a stored value of 'a'
            // unchanged. If two array elements share a hash, PostgreSQL rejects the statement,
            // because one command cannot update the same row twice. The final SELECT returns every
            // row matching the input hashes, inserted or updated.
            migrationBuilder.Sql(@"
CREATE OR REPLACE FUNCTION public.upserttableaudataqueries(
	newqueries tableaudataqueryupsert[])
    RETURNS SETOF tableaudataquery
    LANGUAGE 'sql'
    COST 100
    VOLATILE PARALLEL UNSAFE
    ROWS 1000

AS $BODY$

select from tableaudataquery
where ""Hash"" in (
	select ""Hash"" from unnest(newqueries)
)
order by ""Hash""
for no key update;

INSERT INTO tableaudataquery (
    ""EnvironmentId"",
    ""DataSourceAttributes"",
    ""ProtocolAttributes"",
    ""QueryText"",
    ""Hash""
)
SELECT
    newquery.""EnvironmentId"",
    newquery.""DataSourceAttributes"",
    newquery.""ProtocolAttributes"",
    newquery.""QueryText"",
    newquery.""Hash""
FROM
    unnest(newqueries)
as newquery
  order by newquery.""Hash""
ON CONFLICT (""Hash"")
    DO
    UPDATE
    SET
		""EnvironmentId"" = COALESCE(EXCLUDED.""EnvironmentId"", tableaudataquery.""EnvironmentId""),
		""DataSourceAttributes"" = COALESCE(EXCLUDED.""DataSourceAttributes"", tableaudataquery.""DataSourceAttributes""),
		""ProtocolAttributes"" = COALESCE(EXCLUDED.""ProtocolAttributes"", tableaudataquery.""ProtocolAttributes""),
		""QueryText"" = COALESCE(EXCLUDED.""QueryText"", tableaudataquery.""QueryText"");
select * from tableaudataquery where ""Hash"" IN ( select x.""Hash""  from unnest(newqueries) as x );

$BODY$;");

            // Added through the builder, while the index on this column is created below in raw
            // SQL together with the other data-source indexes.
            migrationBuilder.AddColumn<string>(
                name: "Hash",
                table: "tableaudatasource",
                type: "character varying(32)",
                maxLength: 32,
                nullable: true);

            // Raw-SQL equivalent of the drop-and-add used for views and workbooks, with the same
            // effect: every existing data-source row is reset to false.
            migrationBuilder.Sql(@"
ALTER TABLE public.tableaudatasource DROP COLUMN ""IsPopulated"";

ALTER TABLE public.tableaudatasource
    ADD COLUMN ""IsPopulated"" boolean NOT NULL DEFAULT false;");

            // These DROP INDEX statements have no IF EXISTS, so each index must be present.
            migrationBuilder.Sql(
                "DROP INDEX public.\"IX_tableaudatasource_TableauSiteId_ContentUrl\";");
            migrationBuilder.Sql(
                "DROP INDEX public.\"IX_tableaudatasource_TableauSiteId_TableauDataSourceId\";");
            migrationBuilder.Sql(
                "DROP INDEX public.\"IX_tableaudatasource_TableauSiteId_TableauDataSourceLuid\";");

            // This restores a plain index on TableauSiteId and an expression index on
            // lower("ContentUrl"), which only serves queries that filter on the same lower(...)
            // expression. It also restores the unique "Hash" index; each statement requires its
            // column to exist already.
            migrationBuilder.Sql(@"
CREATE INDEX ""IX_tableaudatasource_TableauSiteId""
    ON public.tableaudatasource USING btree
    (""TableauSiteId"" ASC NULLS LAST)
    TABLESPACE pg_default;

    CREATE INDEX ""IX_tableaudatadatasource_ContentUrl_lower""
    ON public.tableaudatasource USING btree
    (lower(""ContentUrl""::text) COLLATE pg_catalog.""default"" ASC NULLS LAST)
    TABLESPACE pg_default;

CREATE UNIQUE INDEX ""IX_tableaudatasource_Hash"" ON public.tableaudatasource USING btree (""Hash"");
    ");

            // The unique index on this column is created in raw SQL immediately below, so this
            // AddColumn must run first.
            migrationBuilder.AddColumn<string>(
                name: "Hash",
                table: "tableauproject",
                type: "character varying(32)",
                maxLength: 32,
                nullable: true);

            migrationBuilder.Sql(@"
CREATE UNIQUE INDEX ""IX_tableauproject_Hash""
    ON public.tableauproject USING btree
    (""Hash"" COLLATE pg_catalog.""default"" ASC NULLS LAST)
    TABLESPACE pg_default;
");

            // Drop followed by re-add resets IsPopulated to false on every project row.
            migrationBuilder.Sql(@"
ALTER TABLE public.tableauproject DROP COLUMN ""IsPopulated"";");
            migrationBuilder.Sql(@"
ALTER TABLE public.tableauproject
    ADD COLUMN ""IsPopulated"" boolean NOT NULL DEFAULT false;");

            migrationBuilder.Sql(
                "DROP INDEX public.\"IX_tableauproject_SiteId_TableauProjectLuid\";");
            migrationBuilder.Sql(
                "DROP INDEX public.\"IX_tableauproject_SiteId_TableauProjectId\";");

            // Same drop-and-add pattern, so every site row reads IsPopulated = false afterwards.
            migrationBuilder.DropColumn(
                name: "IsPopulated",
                table: "tableausite");

            migrationBuilder.AddColumn<bool>(
                name: "IsPopulated",
                table: "tableausite",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<string>(
                name: "Hash",
                table: "tableausite",
                type: "character varying(32)",
                maxLength: 32,
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_tableausite_Hash",
                table: "tableausite",
                column: "Hash",
                unique: true);

            // Unlike the other index drops, IF EXISTS makes these site index drops tolerate an
            // index that is already missing.
            migrationBuilder.Sql(
                "drop index if exists \"IX_tableausite_EnvironmentId_lowerContentUrl\";");
            migrationBuilder.Sql(
                "drop index if exists \"IX_tableausite_EnvironmentId_TableauSiteLuid\";");
            migrationBuilder.Sql(
                "drop index if exists \"IX_tableausite_EnvironmentId_TableauSiteId\";");

            // Restores nullability, so site rows may again have no ContentUrl.
            migrationBuilder.Sql("alter table tableausite alter column \"ContentUrl\" drop not null;");

            migrationBuilder.Sql(
                "DROP INDEX public.\"IX_vizqlsession_EnvironmentId_VizQLSessionId\";");

            migrationBuilder.AddColumn<string>(
                name: "Hash",
                table: "vizqlsession",
                type: "character varying(32)",
                maxLength: 32,
                nullable: true);

            // Unlike the other tables, the flag is only added here and never dropped first, so
            // this step fails if vizqlsession already has an IsPopulated column.
            migrationBuilder.AddColumn<bool>(
                name: "IsPopulated",
                table: "vizqlsession",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // FILLFACTOR=80 leaves 20% of each index page free, which gives room for inserts
            // before pages split.
            migrationBuilder.Sql(@"
    CREATE UNIQUE INDEX ""IX_vizqlsession_Hash""
    ON public.vizqlsession USING btree
    (""Hash"" COLLATE pg_catalog.""default"" ASC NULLS LAST)
    WITH (FILLFACTOR=80)
    TABLESPACE pg_default;
");

            // The function is dropped before the composite type it takes as a parameter. The
            // recreated stub carries hash, is_populated and parent_vizql_session_id fields for the
            // function that follows.
            migrationBuilder.Sql(@"
DROP FUNCTION public.upsertvizqlsessions;
DROP TYPE public.vizqlsessionupsertstub;
CREATE TYPE public.vizqlsessionupsertstub AS
(
	env_id smallint,
	id character varying(512),
	process_id smallint,
	initial_view_id bigint,
	type smallint,
	hash character varying(512),
	is_populated boolean,
	parent_vizql_session_id character varying(512)
);");

            // New rows take is_populated straight from the stub; the CASE applies only on
            // conflict. It yields TRUE when the session id, incoming or stored, is non-null and
            // not '-', and either a view id is known or the incoming Type is 1. For example, id
            // 'ABC' with both view ids null gives TRUE for Type 1 and FALSE for Type 2. Type is
            // always overwritten, even with null. Parent linking matches upper("VizQLSessionId")
            // against the stub ids exactly as given, locks child rows in hash order, and leaves a
            // child untouched when no parent row matches.
            migrationBuilder.Sql(@"
CREATE FUNCTION public.upsertvizqlsessions (
    stubs vizqlsessionupsertstub[])
    RETURNS SETOF vizqlsession
    LANGUAGE 'sql'
    COST 100
    VOLATILE PARALLEL UNSAFE
    ROWS 1000
AS
$BODY$
-- Upsert Statement ON CONFLICT we MERGE

INSERT INTO vizqlsession (""EnvironmentId"", ""VizQLSessionId"", ""TableauProcessId"", ""InitialTableauViewId"", ""Type"", ""Hash"",
                          ""IsPopulated"")
SELECT x.env_id,
       x.id,
       x.process_id,
       x.initial_view_id,
       x.type,
       x.hash,
       x.is_populated
FROM unnest(stubs)
         AS x
ORDER BY x.hash
ON CONFLICT (""Hash"")
    DO UPDATE
    SET ""TableauProcessId""     = coalesce(EXCLUDED.""TableauProcessId"", ""vizqlsession"".""TableauProcessId""),
        ""InitialTableauViewId"" = coalesce(EXCLUDED.""InitialTableauViewId"", ""vizqlsession"".""InitialTableauViewId""),
        ""Type""                 = EXCLUDED.""Type"",
        ""IsPopulated""          = CASE

                                     WHEN (coalesce(excluded.""VizQLSessionId"", ""vizqlsession"".""VizQLSessionId"") IS NOT NULL AND
                                           coalesce(excluded.""VizQLSessionId"", ""vizqlsession"".""VizQLSessionId"") != '-')
                                         AND
                                          (coalesce(EXCLUDED.""InitialTableauViewId"",
                                                    ""vizqlsession"".""InitialTableauViewId"") IS NOT NULL OR
                                           EXCLUDED.""Type"" = 1) THEN
                                         TRUE

                                     ELSE
                                         FALSE
            END;


-- Handle linking to parent sessions

UPDATE vizqlsession AS up
SET ""ParentVizQLSessionId"" = p.""Id""
FROM (
         SELECT c.""Id"" AS childid, st.parent_vizql_session_id AS parenttableausesionid
         FROM UNNEST(stubs) AS st
                  INNER JOIN vizqlsession c ON Upper(c.""VizQLSessionId"") = st.id
         ORDER BY c.""Hash""
             FOR NO KEY UPDATE
     ) c
         INNER JOIN vizqlsession p ON Upper(p.""VizQLSessionId"") = c.parenttableausesionid
WHERE up.""Id"" = c.childid;

-- return sessions

SELECT *
FROM vizqlsession
WHERE ""Hash"" IN (SELECT x.hash FROM unnest(stubs) AS x);
$BODY$;");

            // Makes VizQLSessionId nullable; the IsPopulated CASE above already handles a null id
            // by yielding FALSE.
            migrationBuilder.Sql(@"
ALTER TABLE public.vizqlsession
    ALTER COLUMN ""VizQLSessionId"" DROP NOT NULL;");

            // TableauDomain
            migrationBuilder.AddColumn<string>(
                name: "Hash",
                table: "tableaudomain",
                type: "character varying(32)",
                maxLength: 32,
                nullable: true);

            // Gives tableaudomain a unique "Hash" index; the column must already exist, so the
            // AddColumn above has to run first.
            migrationBuilder.Sql(@"
CREATE UNIQUE INDEX ""IX_tableaudomain_Hash""
    ON public.tableaudomain USING btree
    (""Hash"" COLLATE pg_catalog.""default"" ASC NULLS LAST)
    TABLESPACE pg_default;
");

            // The composite environment/domain index is dropped. The two single-column indexes
            // created next replace it, one for Domain and one for EnvironmentId.
            migrationBuilder.Sql(
                "DROP INDEX public.\"IX_tableaudomain_EnvironmentId_Domain\";");

            migrationBuilder.Sql(@"CREATE INDEX ""IX_tableaudomain_Domain""
    ON public.tableaudomain USING btree
    (""Domain"" COLLATE pg_catalog.""default"" ASC NULLS LAST)
    TABLESPACE pg_default;
");

            migrationBuilder.Sql(@"
CREATE INDEX ""IX_tableaudomain_EnvironmentId""
    ON public.tableaudomain USING btree
    (""EnvironmentId"" ASC NULLS LAST)
    TABLESPACE pg_default;");

            // TempHardwareTriggerState

            migrationBuilder.AddColumn<string>(
                name: "Hash",
                table: "temphardwaretriggerstate",
                type: "character varying(32)",
                maxLength: 32,
                nullable: true);

            // This index name does not match the table name used elsewhere in this step; DROP
            // INDEX finds the index by that exact name and has no IF EXISTS.
            migrationBuilder.Sql(
                "DROP INDEX public.\"IX_temptriggerhardwarestate_ServerId_TableauProcessId\";");

            // The unique index requires the "Hash" column added just above to exist.
            migrationBuilder.Sql(
                "CREATE UNIQUE INDEX \"IX_TempHardwareTriggerState_Hash\" ON public.temphardwaretriggerstate USING btree (\"Hash\");");

            // TempRequestView

            migrationBuilder.Sql(
                "DROP INDEX public.\"IX_temprequestview_ServerEnvironmentId_TableauRequestId\";");

            migrationBuilder.AddColumn<string>(
                name: "Hash",
                table: "temprequestview",
                type: "character varying(32)",
                maxLength: 32,
                nullable: true);

            // This index lets the ON CONFLICT ("Hash") clause in upserttemprequestviews find its
            // arbiter index.
            migrationBuilder.Sql(
                "CREATE UNIQUE INDEX \"IX_temprequestview_Hash\" ON public.temprequestview USING btree (\"Hash\");");

            // ADD ATTRIBUTE appends "Hash" as the last field of the type. Unquoted identifiers
            // fold to lower case, so newView."Hash" in the function resolves to the same alias as
            // newview.
            migrationBuilder.Sql(@"
ALTER TYPE public.temprequestviewupsert
    ADD ATTRIBUTE ""Hash"" character varying(32);");

            // TableauRequestId becomes nullable because rows are now identified by "Hash".
            migrationBuilder.Sql(@"
ALTER TABLE public.temprequestview
    ALTER COLUMN ""TableauRequestId"" DROP NOT NULL;");

            // On insert, CreatedTimestampUtc is set to the current UTC time and IsUsed to false.
            // On conflict, only the URL, name and view-id fields are updated, with COALESCE
            // keeping stored values over incoming nulls. ServerEnvironmentId, TableauRequestId,
            // TimestampUtc, CreatedTimestampUtc and IsUsed keep the values from the first insert.
            // The function returns nothing.
            migrationBuilder.Sql(@"
CREATE OR REPLACE FUNCTION public.upserttemprequestviews(
	newviews temprequestviewupsert[])
    RETURNS void
    LANGUAGE 'sql'
    COST 100
    VOLATILE PARALLEL UNSAFE
AS $BODY$
INSERT INTO temprequestview (
    ""ServerEnvironmentId"",
    ""TableauRequestId"",
    ""TimestampUtc"",
    ""SiteContentUrl"",
    ""SiteName"",
    ""WorkbookContentUrl"",
    ""ViewContentUrl"",
    ""ViewName"",
    ""TableauViewId"",
    ""Hash"",
    ""CreatedTimestampUtc"",
    ""IsUsed""
)
SELECT
    newview.""ServerEnvironmentId"",
    newview.""TableauRequestId"",
    newview.""TimestampUtc"",
    newview.""SiteContentUrl"",
    newview.""SiteName"",
    newview.""WorkbookContentUrl"",
    newview.""ViewContentUrl"",
    newview.""ViewName"",
    newview.""TableauViewId"",
    newView.""Hash"",
    now() at time zone 'utc',
    false
FROM
    unnest(newviews)
as newview ON CONFLICT (""Hash"")
    DO
    UPDATE
    SET
		""SiteContentUrl"" = COALESCE(EXCLUDED.""SiteContentUrl"", temprequestview.""SiteContentUrl""),
		""SiteName"" = COALESCE(EXCLUDED.""SiteName"", temprequestview.""SiteName""),
		""WorkbookContentUrl"" = COALESCE(EXCLUDED.""WorkbookContentUrl"", temprequestview.""WorkbookContentUrl""),
		""ViewContentUrl"" = COALESCE(EXCLUDED.""ViewContentUrl"", temprequestview.""ViewContentUrl""),
		""ViewName"" = COALESCE(EXCLUDED.""ViewName"", temprequestview.""ViewName""),
		""TableauViewId"" = COALESCE(EXCLUDED.""TableauViewId"", temprequestview.""TableauViewId"");
$BODY$;");

            // Nullable, so existing query rows remain valid with no connection.
            migrationBuilder.AddColumn<long>(
                name: "ConnectionId",
                table: "tableaudataquery",
                type: "bigint",
                nullable: true);

            // The identity column uses BY DEFAULT generation, so inserts may supply explicit ids
            // as well as accept generated ones.
            migrationBuilder.CreateTable(
                name: "tableaudataconnection",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    ApplicationName = table.Column<string>(type: "character varying(2048)", maxLength: 2048, nullable: true),
                    ConnectionString = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true),
                    IsKerberized = table.Column<bool>(type: "boolean", nullable: false),
                    SSLValidate = table.Column<bool>(type: "boolean", nullable: false),
                    UserName = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    WorkbookId = table.Column<long>(type: "bigint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableaudataconnection", x => x.Id);
                    // Cascade: deleting a workbook deletes its connection rows.
                    table.ForeignKey(
                        name: "FK_tableaudataconnection_tableauworkbook_WorkbookId",
                        column: x => x.WorkbookId,
                        principalTable: "tableauworkbook",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Indexes the foreign-key column so that lookups and cascaded deletes by workbook do
            // not scan the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_tableaudataconnection_WorkbookId",
                table: "tableaudataconnection",
                column: "WorkbookId");

            // Restrict blocks deleting a connection that any query references. As a result, a
            // workbook delete that cascades to such a connection also fails.
            migrationBuilder.AddForeignKey(
                name: "FK_tableaudataquery_tableaudataconnection_ConnectionId",
                table: "tableaudataquery",
                column: "ConnectionId",
                principalTable: "tableaudataconnection",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
