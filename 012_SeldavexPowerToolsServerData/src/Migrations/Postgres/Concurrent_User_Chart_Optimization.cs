/*
 * Up installs a PostgreSQL function that charts, for one environment, how many distinct users had
 * gateway requests in each fixed-length time bucket between two timestamps, and Down drops that
 * function. The SQL runs inside the migration's transaction because suppressTransaction is false.
 */
using Seldavex.PowerTools.Server.Data.Postgres;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20231109160138_Concurrent_User_Chart_Optimization")]
    public partial class Concurrent_User_Chart_Optimization : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping first lets the create succeed even if a function with this signature
            // returns a different table shape, which CREATE OR REPLACE alone cannot change. Only
            // requests whose whole range lies inside the half-open range from start_date to
            // end_date are counted. Buckets start at each tick. With 60 seconds, tick 10:00:00
            // gives BucketEnd 10:00:59, and the join accepts timestamps from 10:00:00 up to, but
            // not including, 10:01:00. A request falls in a bucket when its start or its end lands
            // there. The LEFT JOIN keeps buckets with no matches, and their count is 0.
            // Lowercasing makes usernames that differ only in case count once.
            migrationBuilder.Sql(@"DROP FUNCTION IF EXISTS concurrent_users_chart(timestamp with time zone,timestamp with time zone,integer,integer);
CREATE OR REPLACE FUNCTION concurrent_users_chart(start_date timestamp WITH TIME ZONE, end_date timestamp WITH TIME ZONE,
                                       interval_seconds int, environmentId int)
    RETURNS table
            (
                StartTickTimestamp   timestamp WITH TIME ZONE,
                EndTickTimestamp timestamp WITH TIME ZONE,
                TotalUsers       bigint
            )
    LANGUAGE plpgsql
    STABLE
AS
$$
DECLARE
BEGIN

    RETURN QUERY WITH request AS (SELECT r.""StartTimestampUtc"", r.""EndTimestampUtc"", r.""TableauUsername""
                                  FROM gatewayrequest r
                                  WHERE r.""EnvironmentId"" = environmentId
                                    AND (TSTZRANGE(start_date, end_date) @>
                                         TSTZRANGE(r.""StartTimestampUtc"", r.""EndTimestampUtc""))),
                      ""__ticks""
                          AS (SELECT GENERATE_SERIES(start_date, end_date,
                                                     (interval_seconds || ' sec')::interval) AS ""tick""),
                      buckets AS (SELECT ""t"".""tick""                                               AS ""BucketStart"",
                                         (""t"".""tick"" + (interval_seconds - 1 || 'sec')::interval) AS ""BucketEnd""
                                  FROM ""__ticks"" t)
                 SELECT ""b"".""BucketStart""                          AS StartTickTimestamp,
                        ""b"".""BucketEnd""                            AS EndTickTimestamp,
                        COUNT(DISTINCT LOWER(r.""TableauUsername""))  AS TotalUsers
                 FROM buckets b
                          LEFT JOIN request r ON (
                         (""r"".""StartTimestampUtc"" >= ""b"".""BucketStart"" AND
                          ""r"".""StartTimestampUtc"" < ""b"".""BucketEnd"" + INTERVAL '1 sec')
                         OR (""r"".""EndTimestampUtc"" >= ""b"".""BucketStart"" AND
                             ""r"".""EndTimestampUtc"" < ""b"".""BucketEnd"" + INTERVAL '1 sec')
                     )
                 GROUP BY b.""BucketStart"", b.""BucketEnd"";

END;
$$;", false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The drop names the same parameter types as the create, so it removes exactly the
            // function that Up installed.
            migrationBuilder.Sql(@"DROP FUNCTION IF EXISTS concurrent_users_chart(timestamp with time zone,timestamp with time zone,integer,integer);", false);
        }
    }
}
