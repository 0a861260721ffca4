/*
 * Binds the Initial migration to the Postgres master service context under the identifier EF Core
 * tracks as applied.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20160706204557_Initial")]
    public partial class Initial : Migration
    {
        /// <summary>
        /// EF Core instantiates migrations through a public parameterless constructor.
        /// </summary>
        public Initial()
        {
        }
    }
}
