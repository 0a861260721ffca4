/*
 * Declares an Entity Framework Core migration class for Postgres whose only shown member is a
 * parameterless constructor.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres;

public partial class RenameTasksToJobs : Migration
{
    /// <summary>
    /// Empty body, so construction is left to the Migration base class.
    /// </summary>
    public RenameTasksToJobs()
    {
    }
}
