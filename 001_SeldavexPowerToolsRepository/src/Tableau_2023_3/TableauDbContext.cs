#nullable disable
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2023_3
{
    /// <summary>
    /// Entity Framework Core model of the reporting server's PostgreSQL metadata database. Entities
    /// are keyed by convention or attributes on the entity classes; this method adds only
    /// collations, delete behaviour, enum types, extensions and sequences.
    /// </summary>
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Parameterless constructor. This class adds no provider or connection, so a context made
        /// this way has to get them from somewhere else before its first query.
        /// </summary>
        public TableauDbContext()
        {
        }

        /// <summary>
        /// Takes untyped options so callers can pass options built for a base or shared context
        /// type. Those options still have to name the Npgsql provider, because the model relies on
        /// PostgreSQL-only features.
        /// </summary>
        public TableauDbContext(DbContextOptions options)
            : base(options)
        {
        }

        /// <summary>
        /// Typed overload, chosen by dependency injection when options are registered for
        /// TableauDbContext.
        /// </summary>
        public TableauDbContext(DbContextOptions<TableauDbContext> options)
            : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Enum labels have to match the database type exactly, including case ("ReEncrypt")
            // and order. PostgreSQL sorts enum values in declaration order, so reordering this
            // list changes how values compare and sort in generated schema. These calls and the
            // extension calls only describe the schema; they do not create anything in an existing
            // database at runtime.
            modelBuilder.HasPostgresEnum("exportable_repository_object_type", new[] { "workbook_with_extracts", "workbook_without_extracts", "datasource_with_extracts", "datasource_without_extracts", "as_is" })
                .HasPostgresEnum("exportable_tables_columns_transformation_type", new[] { "ReEncrypt" })
                .HasPostgresExtension("unaccent")
                .HasPostgresExtension("uuid-ossp");

            ConfigureHistoricalEvent(modelBuilder);
            ConfigureSystemUser(modelBuilder);
            ConfigureTask(modelBuilder);
            ConfigureWorkbook(modelBuilder);
            ConfigureContainerContent(modelBuilder);
            ConfigureView(modelBuilder);
            ConfigureBackgroundJob(modelBuilder);
            ConfigureContainer(modelBuilder);
            ConfigureDatasource(modelBuilder);
            ConfigureDomainAndExtract(modelBuilder);
            ConfigureProject(modelBuilder);
            ConfigureSchedule(modelBuilder);
            ConfigureSite(modelBuilder);
            ConfigureUser(modelBuilder);
            new HistEntityConfigurations().ConfigureHistSchedule(modelBuilder.Entity<HistSchedule>());
            new HistEntityConfigurations().ConfigureHistTask(modelBuilder.Entity<HistTask>());

            // HistSchedule and Schedule share property names, and ExecutionOrder and Archived use
            // the same collation on both. Keep the two consistent if either one changes.
            // HistTask repeats Task's collated columns and adds ScheduleId. A column changed on
            // Task usually needs the same change here.
            // Only these two Schedule columns carry an explicit collation. Other text columns use
            // the database default.
            // The Site collations cover flags, names, messages and timestamps alike, so columns
            // that look numeric or boolean are mapped as collatable text here.
            // SystemUser's collated columns include email and name fields, so lookups against them
            // match exactly, with no case folding.
            // User points at SystemUser through SystemUserId. No OnDelete is given, so deleting a
            // SystemUser follows the convention for that foreign key's nullability.
            // These sequences live in the "recommendations" schema, not the default one. Schema
            // and name both have to match the database for NEXTVAL-style calls to resolve.
            modelBuilder.HasSequence("connection_fields_id_seq", "recommendations");

            modelBuilder.HasSequence("connection_tables_id_seq", "recommendations");

            modelBuilder.HasSequence("connections_id_seq", "recommendations");

            modelBuilder.HasSequence("datasources_id_seq", "recommendations");

            modelBuilder.HasSequence("fields_id_seq", "recommendations");

            modelBuilder.HasSequence("join_expressions_id_seq", "recommendations");

            modelBuilder.HasSequence("joins_id_seq", "recommendations");

            modelBuilder.HasSequence("ml_association_rules_id_seq", "recommendations");

            modelBuilder.HasSequence("ml_factorization_models_id_seq", "recommendations");

            modelBuilder.HasSequence("ml_last_trained_id_seq", "recommendations");

            modelBuilder.HasSequence("ml_viz_recommendations_models_id_seq", "recommendations");

            // The only sequence in the default schema, and it is cyclic: on reaching its maximum
            // it wraps to its minimum instead of raising an error. Values from it can therefore
            // repeat over time.
            modelBuilder.HasSequence("nlp_lenses_name_unique_sequence").IsCyclic();

            modelBuilder.HasSequence("views_json_id_seq", "recommendations");

            modelBuilder.HasSequence("workbooks_id_seq", "recommendations");

            modelBuilder.HasSequence("worksheets_field_id_seq", "recommendations");

            modelBuilder.HasSequence("worksheets_id_seq", "recommendations");
        }
    }
}
