/*
 * Builds the Entity Framework Core model for a PostgreSQL database through the Npgsql provider.
 * The constructors either take options from the caller or leave configuration to the context
 * itself. OnModelCreating first declares database-level objects (two enum types and the uuid-ossp
 * extension), then hands the same ModelBuilder to one helper per entity group, and finally
 * declares the id sequences, most of them in the "recommendations" schema.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_1
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Passes no options to the base DbContext, so a provider must be configured some other way
        /// before the context is used.
        /// </summary>
        public TableauDbContext()
        {
        }

        /// <summary>
        /// Takes untyped options, so options built for another context type can still be passed in.
        /// </summary>
        public TableauDbContext(DbContextOptions options)
            : base(options)
        {
        }

        /// <summary>
        /// The typed form is the one dependency-injection registration of this context resolves.
        /// </summary>
        public TableauDbContext(DbContextOptions<TableauDbContext> options)
            : base(options)
        {
        }



        /// <summary>
        /// Only the model is described here; what each table maps to lives in the
        /// per-entity pieces of this class, so a column change belongs there, not in this method.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Each call returns the builder, so these chain; the label arrays define the enum
            // values in this order.
            modelBuilder.HasPostgresEnum("exportable_repository_object_type", new[] { "workbook_with_extracts", "workbook_without_extracts", "datasource_with_extracts", "datasource_without_extracts", "as_is" })
                .HasPostgresEnum("exportable_tables_columns_transformation_type", new[] { "ReEncrypt" })
                .HasPostgresExtension("uuid-ossp");


            // Each helper adds the mappings for its entities to the shared builder.
            ConfigureSystemUser(modelBuilder);
            ConfigureTask(modelBuilder);
            ConfigureContainerAndContainerContent(modelBuilder);
            ConfigureView(modelBuilder);
            ConfigureWorkbook(modelBuilder);
            ConfigureBackgroundJob(modelBuilder);
            ConfigureDatasource(modelBuilder);
            ConfigureHistScheduleAndHistTask(modelBuilder);
            ConfigureHistoricalEvent(modelBuilder);
            ConfigureProject(modelBuilder);
            ConfigureSchedule(modelBuilder);
            ConfigureSite(modelBuilder);
            ConfigureUser(modelBuilder);
            // The method group is the configuration action, called with this entity's
            // EntityTypeBuilder.
            modelBuilder.Entity<Domain>(ConfigureDomain);
            modelBuilder.Entity<Extract>(ConfigureExtract);

            // With no type argument, HasSequence declares a long sequence starting at 1 with
            // increment 1.
            modelBuilder.HasSequence("connection_fields_id_seq", schema: "recommendations");

            modelBuilder.HasSequence("connection_tables_id_seq", schema: "recommendations");

            modelBuilder.HasSequence("connections_id_seq", schema: "recommendations");

            modelBuilder.HasSequence("datasources_id_seq", schema: "recommendations");

            modelBuilder.HasSequence("fields_id_seq", schema: "recommendations");

            modelBuilder.HasSequence("join_expressions_id_seq", schema: "recommendations");

            modelBuilder.HasSequence("joins_id_seq", schema: "recommendations");

            modelBuilder.HasSequence("ml_association_rules_id_seq", schema: "recommendations");

            modelBuilder.HasSequence("ml_factorization_models_id_seq", schema: "recommendations");

            modelBuilder.HasSequence("ml_last_trained_id_seq", schema: "recommendations");

            modelBuilder.HasSequence("ml_ranked_datasource_fields_id_seq", schema: "recommendations");

            modelBuilder.HasSequence("ml_related_view_predictions_id_seq", schema: "recommendations");

            modelBuilder.HasSequence("ml_viz_recommendations_models_id_seq", schema: "recommendations");

            // No schema is given, so this sequence goes in the model's default schema, and it
            // restarts after reaching its maximum.
            modelBuilder.HasSequence("nlp_lenses_name_unique_sequence")
                .IsCyclic();

            // HasMin(0L) together with IsCyclic makes the value return to 0 after the maximum
            // instead of failing.
            modelBuilder.HasSequence<long>("QUERY_POLICY_ID_SEQ")
                .HasMin(0L)
                .IsCyclic();

            modelBuilder.HasSequence("views_json_id_seq", schema: "recommendations");

            modelBuilder.HasSequence("workbooks_id_seq", schema: "recommendations");

            modelBuilder.HasSequence("worksheets_field_id_seq", schema: "recommendations");

            modelBuilder.HasSequence("worksheets_id_seq", schema: "recommendations");
        }
    }
}
