/*
 * Maps an Entity Framework Core context onto a Tableau repository PostgreSQL database through the
 * Npgsql provider. OnModelCreating first declares database-level enum types and extensions, then
 * hands each entity or group of related entities to its own Configure helper, and finally declares
 * the ID sequences.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4;

internal partial class TableauDbContext : DbContext
{


    public TableauDbContext()
    {
    }

    public TableauDbContext(DbContextOptions options) : base(options)
    {
    }
    /// <summary>
    /// The generic options overload is the form that dependency-injection registration of this
    /// context resolves.
    /// </summary>
    public TableauDbContext(DbContextOptions<TableauDbContext> options)
        : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder) {
        // Registers two Postgres enum types with their labels, and the unaccent and uuid-ossp
        // extensions, so the model and any migrations include them.
        modelBuilder
            .HasPostgresEnum("exportable_repository_object_type", new[] { "workbook_with_extracts", "workbook_without_extracts", "datasource_with_extracts", "datasource_without_extracts", "as_is" })
            .HasPostgresEnum("exportable_tables_columns_transformation_type", new[] { "ReEncrypt" })
            .HasPostgresExtension("unaccent")
            .HasPostgresExtension("uuid-ossp");

        ConfigureSchedule(modelBuilder);
        ConfigureUser(modelBuilder);
        // Passes ConfigureView as a method group, so it receives an EntityTypeBuilder already
        // scoped to View instead of the whole ModelBuilder.
        modelBuilder.Entity<View>(ConfigureView);
        ConfigureContainerAndContainerContent(modelBuilder);
        ConfigureWorkbook(modelBuilder);
        modelBuilder.Entity<BackgroundJob>(ConfigureBackgroundJob);
        ConfigureDatasource(modelBuilder);
        ConfigureDomainAndExtract(modelBuilder);
        ConfigureHistoricalEvent(modelBuilder);
        ConfigureProject(modelBuilder);
        ConfigureSite(modelBuilder);
        ConfigureSystemUser(modelBuilder);
        ConfigureTask(modelBuilder);
        ConfigureHistScheduleAndHistTask(modelBuilder);

        

        

        

        

        

        

        

        

        

        

        

        

        

        
        // These sequences live in the recommendations schema.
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
        // Null schema places this sequence in the model's default schema. IsCyclic makes it
        // restart from its minimum after reaching its maximum instead of failing.
        modelBuilder.HasSequence("nlp_lenses_name_unique_sequence", schema: null).IsCyclic();
        modelBuilder.HasSequence("views_json_id_seq", "recommendations");
        modelBuilder.HasSequence("workbooks_id_seq", "recommendations");
        modelBuilder.HasSequence("worksheets_field_id_seq", "recommendations");
        modelBuilder.HasSequence("worksheets_id_seq", "recommendations");
    }
}
