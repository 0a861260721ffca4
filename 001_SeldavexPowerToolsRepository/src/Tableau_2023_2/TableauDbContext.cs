using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

// ReSharper disable once CheckNamespace
namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    /// <summary>
    /// Entity Framework Core model of the repository schema for one server release. Each release
    /// has its own namespace, so index names, enum labels and sequences here describe only that
    /// release's database. The model is used for reading.
    /// </summary>
    internal partial class TableauDbContext : DbContext
    {

        /// <summary>
        /// Parameterless constructor for tooling that creates the context without options. Any
        /// connection must then come from configuration outside this constructor.
        /// </summary>
        public TableauDbContext()
        {
        }

        /// <summary>
        /// Accepts untyped options so a caller can pass options that were not built specifically
        /// for this context type.
        /// </summary>
        public TableauDbContext(DbContextOptions options)
            : base(options)
        {
        }

        /// <summary>
        /// Typed options overload, which dependency injection resolves when the context is
        /// registered with AddDbContext.
        /// </summary>
        public TableauDbContext(DbContextOptions<TableauDbContext> options)
            : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Enum labels must match the database labels exactly, and they are case-sensitive, so
            // "ReEncrypt" is not "reencrypt". PostgreSQL orders enum values by declaration order,
            // so reordering labels changes comparisons and sorting in any schema created from this
            // model. The enum and extension declarations affect only schema creation and
            // migrations, not queries against an existing database.
            modelBuilder
                .HasPostgresEnum("exportable_repository_object_type", new [] { "workbook_with_extracts", "workbook_without_extracts", "datasource_with_extracts", "datasource_without_extracts", "as_is" })
                .HasPostgresEnum("exportable_tables_columns_transformation_type", new [] { "ReEncrypt" })
                .HasPostgresExtension("unaccent")
                .HasPostgresExtension("uuid-ossp");
                
            // Each HasIndex call names the index explicitly. The names must equal the index names
            // in the live database, or a generated migration would drop and recreate the index
            // under a new name. The names do not change how LINQ queries are translated.
            ConfigureHistScheduleAndHistTask(modelBuilder);
            ConfigureHistoricalEvent(modelBuilder);
            ConfigureSchedule(modelBuilder);
            ConfigureContainerContent(modelBuilder);
            ConfigureWorkbook(modelBuilder);
            ConfigureView(modelBuilder);
            ConfigureBackgroundJob(modelBuilder);
            ConfigureContainer(modelBuilder);
            ConfigureDatasource(modelBuilder);
            ConfigureDomainAndExtract(modelBuilder);
            ConfigureProject(modelBuilder);
            ConfigureSite(modelBuilder);
            ConfigureSystemUser(modelBuilder);
            ConfigureTask(modelBuilder);
            ConfigureUser(modelBuilder);

            // Extracts are indexed by both ScheduleId and TaskId, so an extract can be reached
            // from either its schedule or its refresh task.
            // Historical schedules and tasks index only their source ids, so that history rows can
            // be joined back to the current Schedule and Task rows.
            // Events carry one single-column index per filterable attribute. Composite filters,
            // such as machine together with status, rely on the database combining these indexes.
            // Nested counters and NestedLevel are indexed so that project hierarchies can be
            // ranked or filtered by depth and size.
            // SystemUser and User both index LastSync. The two entities map separate tables, so
            // each needs its own index.
            // Task here is the repository entity, not System.Threading.Tasks.Task. Adding a using
            // for System.Threading.Tasks to this file would make the name ambiguous.
            // ComputedFieldsCount is indexed so that views can be sorted or filtered by that
            // count.
            // Workbooks have the widest index set, covering state flags, counters and names.
            // Adding a property here does not create an index unless a matching HasIndex entry is
            // added.
            // Sequences in the "recommendations" schema must be declared with that schema. Without
            // it, EF Core would look for them in the default schema, where they do not exist.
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

            // This is the only sequence declared without a schema, so it resolves to the default
            // schema. It is cyclic: after reaching its maximum, it restarts at its minimum instead
            // of raising an error, so its values are not guaranteed unique over time.
            modelBuilder.HasSequence("nlp_lenses_name_unique_sequence").IsCyclic();

            modelBuilder.HasSequence("views_json_id_seq", "recommendations");

            // Identically named id sequences such as "workbooks_id_seq" and "datasources_id_seq"
            // can exist in other schemas. The schema argument keeps these references pointing at
            // the recommendations copies.
            modelBuilder.HasSequence("workbooks_id_seq", "recommendations");

            modelBuilder.HasSequence("worksheets_field_id_seq", "recommendations");

            modelBuilder.HasSequence("worksheets_id_seq", "recommendations");
        }
    }
}
