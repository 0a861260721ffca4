#pragma warning disable CS8981
#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    using global::Seldavex.PowerTools.Server.Data.Postgres;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;

    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20220603201624_UpdateTableauTaskContentConstraint")]
    public partial class UpdateTableauTaskContentConstraint : Migration
    { }
}
#pragma warning restore CS8981
