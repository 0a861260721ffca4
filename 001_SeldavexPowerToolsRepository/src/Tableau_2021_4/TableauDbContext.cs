using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4;

#nullable disable

/// <summary>
/// EF Core model of the repository tables and views this tool reads and writes. Nullable reference
/// checks are off for this file, so nullability comes from the entity classes and the database, not
/// from compiler warnings.
/// </summary>
internal partial class TableauDbContext : DbContext
{
    /// <summary>
    /// This constructor passes no options, so no provider or connection string is set here; one has
    /// to be configured some other way before the context is used.
    /// </summary>
    public TableauDbContext()
    {
    }

    /// <summary>
    /// This overload takes the non-generic options type, so options built for another context type
    /// can also be passed in.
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
        // These enum types and the extension are only recorded in the model. They affect
        // migrations or EnsureCreated, not queries. PostgreSQL orders enum values by their
        // declared position, so reordering the labels changes how values compare and sort.
        modelBuilder
            .HasPostgresEnum("exportable_repository_object_type", new[] { "workbook_with_extracts", "workbook_without_extracts", "datasource_with_extracts", "datasource_without_extracts", "as_is" })
            .HasPostgresEnum("exportable_tables_columns_transformation_type", new[] { "ReEncrypt" })
            .HasPostgresExtension("uuid-ossp");

        ConfigureSite(modelBuilder);
        new EntityConfigurations().ConfigureContainer(modelBuilder.Entity<Container>());
        new EntityConfigurations().ConfigureContainerContent(modelBuilder.Entity<ContainerContent>());
        ConfigureTask(modelBuilder);
        new UserConfiguration().Configure(modelBuilder.Entity<User>());
        new ViewEntityConfiguration().Configure(modelBuilder.Entity<View>());
        modelBuilder.Entity<Workbook>(ConfigureWorkbook);
        ConfigureBackgroundJob(modelBuilder);
        ConfigureDatasource(modelBuilder);
        ConfigureDomain(modelBuilder);
        ConfigureExtract(modelBuilder);
        ConfigureHistScheduleAndHistTask(modelBuilder);
        ConfigureHistoricalEvent(modelBuilder);
        ConfigureProject(modelBuilder);
        ConfigureSchedule(modelBuilder);
        ConfigureSystemUser(modelBuilder);

        // This Task is the entity type in this namespace, not the threading type, so code that
        // imports both must qualify the name.
        // The workbook mappings mirror the data source mappings: the same request, owner, project
        // and content links, each cascading on delete.
        // These sequences live in the recommendations schema. They are part of the model only for
        // migrations and explicit next-value calls, and no entity here draws keys from them.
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

        // With no schema given, this sequence goes in the default schema. Cyclic means it wraps to
        // its minimum after reaching the maximum instead of raising an error.
        modelBuilder.HasSequence("nlp_lenses_name_unique_sequence").IsCyclic();

        // The minimum is 0, so after the maximum this sequence restarts at 0. Values are therefore
        // unique only within one cycle.
        modelBuilder.HasSequence("QUERY_POLICY_ID_SEQ").HasMin(0L).IsCyclic();

        modelBuilder.HasSequence("views_json_id_seq", "recommendations");

        modelBuilder.HasSequence("workbooks_id_seq", "recommendations");

        modelBuilder.HasSequence("worksheets_field_id_seq", "recommendations");

        modelBuilder.HasSequence("worksheets_id_seq", "recommendations");
    }
}
