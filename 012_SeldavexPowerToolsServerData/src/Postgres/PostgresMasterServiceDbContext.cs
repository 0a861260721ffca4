/*
 * Postgres variant of the master service context. A static constructor registers the Npgsql
 * composite types that the upsert queries send, and model building lowercases every table name so
 * that raw SQL elsewhere, such as gatewayrequest or vizqlsession, resolves to the mapped tables.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Npgsql;
using Npgsql.NameTranslation;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Postgres
{
    public class PostgresMasterServiceDbContext : MasterServiceDbContext
    {
        private readonly ILogger _logger;

        /// <summary>
        /// Runs once before the type is first used. The mappings go into Npgsql's global mapper, so
        /// later commands can send these CLR types as Postgres composites, such as the
        /// vizqlsessionupsertstub[] array in VizQLSessionUpsertQuery.
        /// </summary>
        static PostgresMasterServiceDbContext()
        {
            // NpgsqlNullNameTranslator matches composite fields to member names unchanged.
            NpgsqlConnection.GlobalTypeMapper.MapComposite<TableauBackgroundJobUpsertStub>(
                    "tableaubackgroundjobupsertstub", new NpgsqlNullNameTranslator());

            NpgsqlConnection.GlobalTypeMapper.MapComposite<GatewayRequestUpsertStub>(
                "gatewayrequestupsertstub", new NpgsqlNullNameTranslator());

            NpgsqlConnection.GlobalTypeMapper.MapComposite<TableauDataQueryUpsert>(
                "tableaudataqueryupsert", new NpgsqlNullNameTranslator());

            NpgsqlConnection.GlobalTypeMapper.MapComposite<TempRequestViewUpsert>(
                "temprequestviewupsert", new NpgsqlNullNameTranslator());

            // No translator is given here, so Npgsql's default translator maps this type's fields.
            NpgsqlConnection.GlobalTypeMapper.MapComposite<VizQLSessionRepository.VizqlSessionUpsertStub>(
                "vizqlsessionupsertstub");

            NpgsqlConnection.GlobalTypeMapper.MapComposite<TableauTaskHistoryUpsertRecord>(
                "tableautaskhistoryupsertrecord", new NpgsqlNullNameTranslator());

            NpgsqlConnection.GlobalTypeMapper.MapComposite<TableauScheduleHistoryUpsertRecord>(
                "tableauschedulehistoryupsertrecord", new NpgsqlNullNameTranslator());
        }

        public PostgresMasterServiceDbContext(DbContextOptions<PostgresMasterServiceDbContext> options, ILogger logger)
            : base(options, logger)
        {
            _logger = logger;
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Base configuration runs first so that every entity exists before its table name is
            // rewritten. For example, GatewayRequest becomes gatewayrequest; column names keep
            // their case.
            base.OnModelCreating(modelBuilder);
            foreach (var entity in modelBuilder.Model.GetEntityTypes())
            {
                entity.SetTableName(GetTableName(entity).ToLower());
            }
        }
    }
}
