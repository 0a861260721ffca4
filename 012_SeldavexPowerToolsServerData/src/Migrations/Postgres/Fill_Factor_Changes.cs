using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using System;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20170208202215_Fill_Factor_Changes")]
    public partial class Fill_Factor_Changes : Migration
    {
        /// <summary>
        /// Lowers fill factors on the busiest request, session and temp tables and their indexes,
        /// then rebuilds the indexes. Down must list the same objects, or an undo would leave some
        /// pages partly empty.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // When deleting records where all indexes are defined, you can run into "duplicate key" exceptions that can make deleting very challenging.
            //  The reason for this, is that the index is compacted in memory only after all deletes have been committed.
            //  By switching the fill factor of these indexes to less than 100%, we can alleviate this problem.
            migrationBuilder.Sql("Alter index \"IX_gatewayrequest_TableauUsername\" SET (FILLFACTOR = 90);", false);
            // A fill factor of 80 leaves about a fifth of each page free when it is written, for
            // example roughly 1.6 KB of an 8 KB page.
            migrationBuilder.Sql("Alter index \"IX_vizqlsession_Hash\" SET (FILLFACTOR = 80);", false);
            migrationBuilder.Sql("Alter index \"IX_vizqlsession_VizQLSessionId\" SET (FILLFACTOR = 80);", false);
            migrationBuilder.Sql("Alter Index \"IX_tempprotocolconstruct_SessionId\" SET (FILLFACTOR = 80);", false);
            // A table's fill factor only shapes pages written from now on; existing table pages
            // stay as they are because no rewrite is run here.
            migrationBuilder.Sql("ALTER TABLE gatewayrequest SET (FILLFACTOR = 80);", false);
            migrationBuilder.Sql("ALTER TABLE temprequestview SET (FILLFACTOR = 80);", false);
            migrationBuilder.Sql("ALTER TABLE temptableauusernametableaurequestid SET (FILLFACTOR = 80);", false);

            // Rebuild with new fill factors
            RebuildIndexes(migrationBuilder);
        }

        /// <summary>
        /// Puts every object changed in Up back to 100, so pages are packed full again.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.Sql("Alter index \"IX_gatewayrequest_TableauUsername\" SET (FILLFACTOR = 100);", false);
            migrationBuilder.Sql("Alter index \"IX_vizqlsession_Hash\" SET (FILLFACTOR = 100);", false);
            migrationBuilder.Sql("Alter index \"IX_vizqlsession_VizQLSessionId\" SET (FILLFACTOR = 100);", false);
            migrationBuilder.Sql("Alter Index \"IX_tempprotocolconstruct_SessionId\" SET (FILLFACTOR = 100);", false);
            migrationBuilder.Sql("ALTER TABLE gatewayrequest SET (FILLFACTOR = 100);", false);
            migrationBuilder.Sql("ALTER TABLE temprequestview SET (FILLFACTOR = 100);", false);
            migrationBuilder.Sql("ALTER TABLE temptableauusernametableaurequestid SET (FILLFACTOR = 100);", false);

            // Rebuild with new fill factors
            RebuildIndexes(migrationBuilder);
        }

        /// <summary>
        /// SET (FILLFACTOR) alone leaves existing index pages untouched; REINDEX rewrites them so
        /// the new setting takes effect. The tables are not reindexed.
        /// </summary>
        static void RebuildIndexes(MigrationBuilder migrationBuilder)
        {
            // Rebuild indexes
            migrationBuilder.Sql("REINDEX index \"IX_gatewayrequest_TableauUsername\";", false);
            // REINDEX takes a lock that blocks writes to the table while it runs, so on a large
            // table this step can take a long time.
            migrationBuilder.Sql("REINDEX index \"IX_vizqlsession_Hash\";", false);
            migrationBuilder.Sql("REINDEX index \"IX_vizqlsession_VizQLSessionId\";", false);
            migrationBuilder.Sql("REINDEX index \"IX_tempprotocolconstruct_SessionId\";", false);
        }
        
    }
}
