/*
 * Holds two PostgreSQL statements on a partial migration class, each adding a stored generated
 * boolean "IsPopulated" column to a Tableau table that flags rows whose key fields are filled in.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

// ReSharper disable once CheckNamespace

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class RemoveHashAndIsPopulatedColumns : Migration
    {
        /// <summary>
        /// The column is true only when ProjectId, both Tableau ids and both timestamps are
        /// non-null and ContentUrl and Name are non-empty, so a Name of '' yields false.
        /// </summary>
        public const string TABLEAUDATASOURCE_ISPOPULATED =
            @"
ALTER TABLE public.tableaudatasource
    ADD COLUMN ""IsPopulated"" boolean GENERATED ALWAYS AS (CASE
           WHEN ""ProjectId"" IS NULL OR
                length(coalesce(""ContentUrl"", '')) = 0 OR
                length(coalesce(""Name"", '')) = 0 OR
                ""TableauDataSourceLuid"" IS NULL OR
                ""TableauDataSourceId"" IS NULL OR
                ""CreatedTimestampUtc"" IS NULL OR
                ""UpdatedTimestampUtc"" IS NULL
               THEN FALSE
           ELSE TRUE
           END) STORED;";

        /// <summary>
        /// Stricter than the data source rule: both integer ids must exceed zero and OwnerUsername
        /// must be non-empty, so ProjectId 0 yields false here.
        /// </summary>
        public const string TABLEAUWORKBOOK_ISPOPULATED =
@"
alter table tableauworkbook
    add column ""IsPopulated"" boolean not null generated always as
        (coalesce(""ProjectId"", 0) > 0 and
        length(coalesce(""Name"", '')) > 0 and
        length(coalesce(""ContentUrl"", '')) > 0 and
        length(coalesce(""OwnerUsername"", '')) > 0 and
        ""TableauWorkbookLuid"" is not null and
        coalesce(""TableauWorkbookId"", 0) > 0 and
        ""CreatedTimestampUtc"" is not null and
        ""UpdatedTimestampUtc"" is not null
        ) stored;";
    }
}
