/*
 * Maps a Tableau repository PostgreSQL database to Entity Framework Core. The constructors hand
 * connection options to DbContext, and OnModelCreating builds the model in three steps: it
 * declares PostgreSQL enum types and extensions, lets each Configure method set up its entities,
 * then declares the id sequences.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class TableauDbContext : DbContext
    {
        public TableauDbContext()
        {
        }

        /// <summary>
        /// Accepts options built without a type argument, so callers can pass options that were not
        /// created for this exact context type.
        /// </summary>
        public TableauDbContext(DbContextOptions options)
            : base(options)
        {
        }

        /// <summary>
        /// This typed options form is what dependency injection registration such as AddDbContext
        /// resolves.
        /// </summary>
        public TableauDbContext(DbContextOptions<TableauDbContext> options)
            : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Enum labels and extension names must match the database, because Npgsql uses them to
            // map these types and, in migrations, to create them; reordering the labels changes
            // the enum order in PostgreSQL.
            modelBuilder
                .HasPostgresEnum("exportable_repository_object_type", new[] { "workbook_with_extracts", "workbook_without_extracts", "datasource_with_extracts", "datasource_without_extracts", "as_is" })
                .HasPostgresEnum("exportable_tables_columns_transformation_type", new[] { "ReEncrypt" })
                .HasPostgresExtension("unaccent")
                .HasPostgresExtension("uuid-ossp");

            ConfigureDatasource(modelBuilder);
            ConfigureProject(modelBuilder);
            ConfigureTask(modelBuilder);
            // Entity<T> with a delegate gives that delegate an EntityTypeBuilder for one type, so
            // these methods each configure a single entity, unlike the calls that take the whole
            // ModelBuilder.
            modelBuilder.Entity<Container>(ConfigureContainer);
            ConfigureSite(modelBuilder);
            ConfigureView(modelBuilder);
            ConfigureWorkbook(modelBuilder);
            ConfigureBackgroundJob(modelBuilder);
            modelBuilder.Entity<ContainerContent>(ConfigureContainerContent);
            ConfigureDomainAndExtract(modelBuilder);
            modelBuilder.Entity<HistSchedule>(ConfigureHistSchedule);
            modelBuilder.Entity<HistTask>(ConfigureHistTask);
            modelBuilder.Entity<HistoricalEvent>(ConfigureHistoricalEvent);
            ConfigureSchedule(modelBuilder);
            ConfigureSystemUser(modelBuilder);
            ConfigureUser(modelBuilder);

            // The second argument is the schema, so these sequences live in recommendations.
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

            modelBuilder.HasSequence("ml_related_view_predictions_id_seq", "recommendations");

            modelBuilder.HasSequence("ml_viz_recommendations_models_id_seq", "recommendations");

            // This sequence is declared in the default schema and is cyclic, so after its maximum
            // value it wraps back to its minimum instead of failing.
            modelBuilder.HasSequence("nlp_lenses_name_unique_sequence").IsCyclic();

            modelBuilder.HasSequence("views_json_id_seq", "recommendations");

            modelBuilder.HasSequence("workbooks_id_seq", "recommendations");

            modelBuilder.HasSequence("worksheets_field_id_seq", "recommendations");

            modelBuilder.HasSequence("worksheets_id_seq", "recommendations");
        }
    }
}
