/*
 * Builds the Entity Framework Core model for a Tableau 2022.2 repository database on PostgreSQL.
 * The partial context's OnModelCreating declares database-level objects (enum types, extensions
 * and sequences) and hands each entity group to its own Configure method. The constructors only
 * pass options through to DbContext.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// This constructor supplies no options, so any database provider must be configured
        /// another way before the context is used.
        /// </summary>
        public TableauDbContext()
        {
        }

        /// <summary>
        /// Accepts options built for any context type, so callers that hold only non-generic
        /// DbContextOptions can still create this context.
        /// </summary>
        public TableauDbContext(DbContextOptions options)
            : base(options)
        {
        }

        /// <summary>
        /// The typed overload matches options registered specifically for TableauDbContext, as
        /// dependency injection usually provides them.
        /// </summary>
        public TableauDbContext(DbContextOptions<TableauDbContext> options)
            : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // With the Npgsql provider, each label array becomes the allowed values of a
            // PostgreSQL enum type, and PostgreSQL orders enum values by this declaration order.
            modelBuilder
                .HasPostgresEnum("exportable_repository_object_type", new[] { "workbook_with_extracts", "workbook_without_extracts", "datasource_with_extracts", "datasource_without_extracts", "as_is" })
                .HasPostgresEnum("exportable_tables_columns_transformation_type", new[] { "ReEncrypt" })
                .HasPostgresExtension("unaccent")
                .HasPostgresExtension("uuid-ossp");

            // SystemUser is configured through its typed entity builder, while the other Configure
            // methods receive the whole ModelBuilder.
            modelBuilder.Entity<SystemUser>(ConfigureSystemUser);
            ConfigureView(modelBuilder);
            ConfigureSchedule(modelBuilder);
            ConfigureContainerAndContainerContent(modelBuilder);
            ConfigureUser(modelBuilder);
            ConfigureWorkbook(modelBuilder);
            ConfigureBackgroundJob(modelBuilder);
            ConfigureDatasource(modelBuilder);
            ConfigureDomainAndExtract(modelBuilder);
            ConfigureHistScheduleAndHistTask(modelBuilder);
            ConfigureHistoricalEvent(modelBuilder);
            ConfigureProject(modelBuilder);
            ConfigureSite(modelBuilder);
            ConfigureTask(modelBuilder);

            // These sequences are placed in the recommendations schema rather than the default
            // schema.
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
            // No schema is given, so this sequence uses the default schema. IsCyclic makes it
            // restart from its minimum after reaching its maximum instead of raising an error.
            modelBuilder.HasSequence("nlp_lenses_name_unique_sequence")
                    .IsCyclic();
            modelBuilder.HasSequence("views_json_id_seq", "recommendations");
            modelBuilder.HasSequence("workbooks_id_seq", "recommendations");
            modelBuilder.HasSequence("worksheets_field_id_seq", "recommendations");
            modelBuilder.HasSequence("worksheets_id_seq", "recommendations");
        }
    }
}
