/*
 * Entity Framework Core context for a PostgreSQL database. OnModelCreating first registers two
 * Postgres enum types and the uuid-ossp extension, then hands the same ModelBuilder to a series of
 * Configure methods that each add entity mappings to one shared model, and finally declares the id
 * sequences.
 */
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_2
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// With no options passed in, the provider and connection must come from somewhere else
        /// before any query runs.
        /// </summary>
        public TableauDbContext()
        {
        }

        /// <summary>
        /// Takes non-generic options, so options built for another context type can also be passed.
        /// </summary>
        public TableauDbContext(DbContextOptions options)
            : base(options)
        {
        }

        /// <summary>
        /// Typed options are the form that dependency injection supplies for this context.
        /// </summary>
        public TableauDbContext(DbContextOptions<TableauDbContext> options)
            : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Postgres orders enum values by declaration, so reordering these labels changes how
            // the values sort and compare.
            modelBuilder.HasPostgresEnum("exportable_repository_object_type", new[] { "workbook_with_extracts", "workbook_without_extracts", "datasource_with_extracts", "datasource_without_extracts", "as_is" })
                .HasPostgresEnum("exportable_tables_columns_transformation_type", new[] { "ReEncrypt" })
                .HasPostgresExtension("uuid-ossp");

            ConfigureContainer(modelBuilder);
            ConfigureDatasource(modelBuilder);
            ConfigureHistoricalEvent(modelBuilder);
            ConfigureSchedule(modelBuilder);
            ConfigureTasks(modelBuilder);
            ConfigureView(modelBuilder);
            ConfigureBackgroundJob(modelBuilder);
            ConfigureContainerContent(modelBuilder);
            ConfigureDomainAndExtract(modelBuilder);
            ConfigureHistScheduleAndHistTask(modelBuilder);
            // SystemUser is configured through a method passed as the entity builder callback, not
            // by a method that takes the whole ModelBuilder.
            modelBuilder.Entity<SystemUser>(ConfigureSystemUser);
            ConfigureUser(modelBuilder);
            ConfigureWorkbook(modelBuilder);
            ConfigureProject(modelBuilder);
            ConfigureSite(modelBuilder);

            // Container has two links to User, so each needs its own inverse collection to keep EF
            // Core from pairing them wrongly.
            // Sequences with a second argument live in the recommendations schema; those without
            // it use the default schema.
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

            // The two literals join at compile time into the name
            // ml_ranked_datasource_fields_id_seq.
            modelBuilder.HasSequence("ml_ranked_data" +
                    "source_fields_id_seq", "recommendations");

            modelBuilder.HasSequence("ml_related_view_predictions_id_seq", "recommendations");

            modelBuilder.HasSequence("ml_viz_recommendations_models_id_seq", "recommendations");

            // Cyclic means the sequence restarts at its minimum instead of failing once it passes
            // its maximum.
            modelBuilder.HasSequence("nlp_lenses_name_unique_sequence")
                .IsCyclic();

            // With a minimum of 0 and cycling on, values start at the default of 1 and wrap to 0
            // after the maximum.
            modelBuilder.HasSequence("QUERY_POLICY_ID_SEQ")
                .HasMin(0)
                .IsCyclic();

            modelBuilder.HasSequence("views_json_id_seq", "recommendations");

            modelBuilder.HasSequence("workbooks_id_seq", "recommendations");

            modelBuilder.HasSequence("worksheets_field_id_seq", "recommendations");

            // This is the last of the sequences placed in the recommendations schema.
            modelBuilder.HasSequence("worksheets_id_seq", "recommendations");
        }
    }
}
