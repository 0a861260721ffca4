/*
 * Emits raw SQL that creates an index over lower(column), so comparisons on lowercased values can
 * use an index.
 */
namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    using Microsoft.EntityFrameworkCore.Migrations;

    public static class MigrationBuilderExtensions
    {
        public static void CreateLowercaseIndex(this MigrationBuilder migrationBuilder, string name, string table, string column)
        {
            // Doubling embedded quotes keeps a name such as a"b as one quoted identifier, written
            // "a""b".
            var quotedName = name?.Replace("\"", "\"\"");
            var quotedColumn = column?.Replace("\"", "\"\"");
            migrationBuilder.Sql($"CREATE INDEX \"{quotedName}\" ON {table}(lower(\"{quotedColumn}\"));");
        }
    }
}
