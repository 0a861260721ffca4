/*
 * Builds the Entity Framework Core model for a PostgreSQL database. It registers two enum types
 * and two extensions, hands each group of entities to its own configuration method, and then
 * declares the database sequences. EF Core runs OnModelCreating once per context type and caches
 * the result, so everything here is model metadata rather than per-query work.
 */
using Microsoft.EntityFrameworkCore;
using System;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2022_1
{
    internal partial class TableauDbContext : DbContext
    {
        public TableauDbContext()
        {
        }

        /// <summary>
        /// Accepts non-generic options, so options built for another context type can also be
        /// passed in; typed registration uses the generic overload below.
        /// </summary>
        public TableauDbContext(DbContextOptions options)
            : base(options)
        {
        }
        public TableauDbContext(DbContextOptions<TableauDbContext> options)
            : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Each enum is mapped from its list of labels, and PostgreSQL sorts enum values in the
            // order their labels are listed.
            modelBuilder
                .HasPostgresEnum("exportable_repository_object_type", new[] { "workbook_with_extracts", "workbook_without_extracts", "datasource_with_extracts", "datasource_without_extracts", "as_is" })
                .HasPostgresEnum("exportable_tables_columns_transformation_type", new[] { "ReEncrypt" })
                .HasPostgresExtension("unaccent")
                .HasPostgresExtension("uuid-ossp");

            ConfigureSystemUser(modelBuilder);
            ConfigureDatasource(modelBuilder);
            ConfigureProject(modelBuilder);
            // The partial hook runs partway through, so the configuration calls after it can
            // override anything it sets on the same entities.
            InvokeOnModelCreatingPartial(modelBuilder);
            ConfigureTask(modelBuilder);
            new ModelConfiguration().ConfigureBackgroundJob(modelBuilder.Entity<BackgroundJob>());
            // Passes the method as the Action overload, which receives that entity's
            // EntityTypeBuilder.
            modelBuilder.Entity<Container>(ConfigureContainer);
            modelBuilder.Entity<ContainerContent>(ConfigureContainerContent);
            ConfigureDomainAndExtract(modelBuilder);
            ConfigureHistScheduleAndHistTask(modelBuilder);
            ConfigureHistoricalEvent(modelBuilder);
            ConfigureSchedule(modelBuilder);
            ConfigureSite(modelBuilder);
            ConfigureUser(modelBuilder);
            ConfigureView(modelBuilder);
            ConfigureWorkbook(modelBuilder);

            // The second argument is the schema; sequences declared without one are placed in the
            // model's default schema.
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

            modelBuilder.HasSequence("nlp_lenses_name_unique_sequence").IsCyclic();

            // With a minimum of 0, this cyclic sequence wraps back to 0 after reaching its maximum
            // instead of to 1.
            modelBuilder.HasSequence("QUERY_POLICY_ID_SEQ").HasMin(0).IsCyclic();

            modelBuilder.HasSequence("views_json_id_seq", "recommendations");

            modelBuilder.HasSequence("workbooks_id_seq", "recommendations");

            modelBuilder.HasSequence("worksheets_field_id_seq", "recommendations");

            modelBuilder.HasSequence("worksheets_id_seq", "recommendations");
        }
    }
}
