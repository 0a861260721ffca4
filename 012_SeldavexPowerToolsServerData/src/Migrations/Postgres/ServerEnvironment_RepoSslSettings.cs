using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The repository connection's SSL mode and certificate thumbprint: in the target model from RemoveAgentUrl on, but no migration added them (the difference between the models of FixTableauViewSummaryFirstAverage and RemoveAgentUrl).
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20210120000000_ServerEnvironment_RepoSslSettings")]
    public partial class ServerEnvironment_RepoSslSettings : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<byte>(
                name: "RepoSslMode",
                table: "serverenvironment",
                type: "smallint",
                nullable: false,
                defaultValue: (byte)0);

            migrationBuilder.AddColumn<string>(
                name: "RepoSslCertificateThumbprint",
                table: "serverenvironment",
                type: "character varying(64)",
                maxLength: 64,
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(name: "RepoSslCertificateThumbprint", table: "serverenvironment");
            migrationBuilder.DropColumn(name: "RepoSslMode", table: "serverenvironment");
        }
    }
}
