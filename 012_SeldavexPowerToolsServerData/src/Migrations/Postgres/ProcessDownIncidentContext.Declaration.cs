#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;
    using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;

    using Newtonsoft.Json;

    using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

    using Seldavex.PowerTools.Server.Common;
    using Seldavex.PowerTools.Server.Data.Postgres;

#pragma warning restore SA1649

    public partial class ProcessDownIncidentContext : Migration
    {
    }
}
