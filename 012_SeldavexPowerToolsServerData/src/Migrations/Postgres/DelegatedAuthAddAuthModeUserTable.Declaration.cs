using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable
namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class DelegatedAuthAddAuthModeUserTable : Migration
    {
    }
}
