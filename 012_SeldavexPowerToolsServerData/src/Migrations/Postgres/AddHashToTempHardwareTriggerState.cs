using Microsoft.EntityFrameworkCore.Migrations;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class AddHashToTempHardwareTriggerState : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each old packed Id splits on ':' into trigger, server and process, so "abc:5:" gives
            // ServerId 5 and a NULL process. NULLIF turns empty segments into NULL first, because
            // ''::int raises an error. Rows naming a missing server or process are deleted before
            // the foreign keys are added; otherwise adding the constraints fails. The parts are
            // joined with ':' and CONCAT turns NULLs into empty strings, so the hash for that row
            // is MD5("abc:5:") in upper case: 32 characters, filling the column. Any two rows that
            // give the same hash make that update fail against the unique index.
            migrationBuilder.Sql(@"
                -- Add new columns
                ALTER TABLE temphardwaretriggerstate
                    ADD COLUMN ""Hash"" varchar(32) null,  
                    ADD COLUMN ""TriggerHash"" varchar(2048) null,
                    ADD COLUMN ""ServerId"" integer null,
                    ADD COLUMN ""TableauProcessId"" integer null;

                --Add Hash Index
                CREATE UNIQUE INDEX ""IX_TempHardwareTriggerState_Hash""
                    ON temphardwaretriggerstate USING btree
                    (""Hash"" COLLATE pg_catalog.""default"")
                    TABLESPACE pg_default;

                --Deserialize existing keys
                UPDATE temphardwaretriggerstate
                SET ""TriggerHash"" = split_part(""Id"", ':', 1),
                    ""ServerId"" = NULLIF(split_part(""Id"", ':', 2), '')::int,
                    ""TableauProcessId"" = NULLIF(split_part(""Id"", ':', 3), '')::int;

                -- Ensure we will be able to create the FKs by removing any data that would violate them
                DELETE FROM temphardwaretriggerstate t
                WHERE t.""Id"" IN (
	               SELECT hts.""Id"" FROM TempHardwareTriggerState hts
	                 LEFT JOIN Server S on hts.""ServerId"" = S.""Id""
                     LEFT JOIN TableauProcess P on hts.""TableauProcessId"" = P.""Id""
                     WHERE (S.""Id"" IS NULL AND hts.""ServerId"" IS NOT NULL) OR 
					       (P.""Id"" IS NULL AND hts.""TableauProcessId"" IS NOT NULL)
                );

                -- Add FK keys to ServerId and TableauProcessId
                ALTER TABLE temphardwaretriggerstate
                ADD CONSTRAINT ""FK_temphardwaretriggerstate_server_ServerId"" FOREIGN KEY(""ServerId"") REFERENCES public.server (""Id"") MATCH SIMPLE,
                ADD CONSTRAINT ""FK_temphardwaretriggerstate_tableauprocess_TableauProcessId"" FOREIGN KEY(""TableauProcessId"") REFERENCES public.tableauprocess (""Id"") MATCH SIMPLE ON DELETE CASCADE;

                -- Create initial hashes 
                UPDATE temphardwaretriggerstate
                SET ""Hash"" = UPPER(MD5(CONCAT(""TriggerHash"", ':', ""ServerId"", ':', ""TableauProcessId"")));

                --Drop existing Id column
                ALTER TABLE temphardwaretriggerstate
                    DROP CONSTRAINT ""PK_temphardwaretriggerstate"",
	                DROP COLUMN ""Id"";

                --Add new Id column
                ALTER TABLE temphardwaretriggerstate
                ADD COLUMN ""Id"" bigint NOT NULL DEFAULT nextval('""tableauview_Id_seq""'::regclass),
	            ADD CONSTRAINT ""PK_temphardwaretriggerstate"" PRIMARY KEY(""Id""); ");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // NULL server or process parts come back as empty segments, for example "abc::7". A
            // row with a NULL TriggerHash keeps a NULL Id, and then SET NOT NULL fails. Dropping
            // Hash last also drops its unique index.
            migrationBuilder.Sql(@"
                -- Drop Id column
                ALTER TABLE temphardwaretriggerstate 
	                DROP CONSTRAINT ""PK_temphardwaretriggerstate"",
                    DROP COLUMN ""Id"";

                --Add new Id column(SerializedKey)
                ALTER TABLE temphardwaretriggerstate ADD COLUMN ""Id"" varchar(2048);

                --Serealize existing keys
                UPDATE temphardwaretriggerstate
                Set ""Id"" = CONCAT(""TriggerHash"", ':', ""ServerId"", ':', ""TableauProcessId"")
                WHERE ""TriggerHash"" IS NOT NULL;

                --Drop columns
                ALTER TABLE temphardwaretriggerstate
                    DROP COLUMN ""TriggerHash"", 
	                DROP COLUMN ""ServerId"", 
	                DROP COLUMN ""TableauProcessId"";

                --Add Not Null constraint on Id table
                ALTER TABLE temphardwaretriggerstate
                    ALTER COLUMN ""Id"" SET NOT NULL;

                --Add PK Constraint
                ALTER TABLE temphardwaretriggerstate
                    ADD CONSTRAINT ""PK_temphardwaretriggerstate"" PRIMARY KEY(""Id"");

                --Drop Hash Column
                ALTER TABLE temphardwaretriggerstate
                    DROP COLUMN ""Hash"";");
        }
    }
}
