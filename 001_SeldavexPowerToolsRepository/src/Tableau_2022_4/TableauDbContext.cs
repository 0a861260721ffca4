using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4;

/// <summary>
/// Entity Framework Core model of the analytics server's repository database, so the toolkit can
/// query workbooks, views, jobs, users, sites and schedules through typed entities and navigations.
/// </summary>
internal class TableauDbContext : DbContext
{


    /// <summary>
    /// Parameterless constructor for tooling that builds the context without options. A provider
    /// must still be configured before the context can run queries.
    /// </summary>
    public TableauDbContext()
    {
    }

    /// <summary>
    /// Takes non-generic options so callers that build a plain DbContextOptions can create this
    /// context too.
    /// </summary>
    public TableauDbContext(DbContextOptions options) : base(options)
    {
    }
    /// <summary>
    /// Generic-options constructor, the form dependency injection resolves when the context is
    /// registered as a service.
    /// </summary>
    public TableauDbContext(DbContextOptions<TableauDbContext> options)
        : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder) {
        // Declares the database's Postgres enum types and extensions in the model. Without them, a
        // schema generated from this model would lack types and functions the server's tables rely
        // on.
        modelBuilder
            .HasPostgresEnum("exportable_repository_object_type", new[] { "workbook_with_extracts", "workbook_without_extracts", "datasource_with_extracts", "datasource_without_extracts", "as_is" })
            .HasPostgresEnum("exportable_tables_columns_transformation_type", new[] { "ReEncrypt" })
            .HasPostgresExtension("unaccent")
            .HasPostgresExtension("uuid-ossp");

        modelBuilder.Entity<BackgroundJob>(entity =>
        {
            // Explicit indexes match what EF would add for each foreign key by convention, and
            // keep the model aligned if those conventions are changed.
            entity.HasIndex(b => b.BackgroundTaskForNonEmbeddedNotesId);
            entity.HasIndex(b => b.BackgroundTaskForLintId);
            entity.HasIndex(b => b.BackgroundTaskForPrepConversionId);
            entity.HasIndex(b => b.ViewId);
            // BackgroundJob has three separate links to the same principal type. Each needs its
            // own inverse collection; if two shared one, EF could not tell the relationships
            // apart.
            entity.HasOne(d => d.BackgroundTaskForLint)
                .WithMany(p => p.BackgroundJobBackgroundTaskForLints)
                .HasForeignKey(d => d.BackgroundTaskForLintId);
            entity.HasOne(d => d.BackgroundTaskForNonEmbeddedNotes)
                .WithMany(p => p.BackgroundJobBackgroundTaskForNonEmbeddedNotes)
                .HasForeignKey(d => d.BackgroundTaskForNonEmbeddedNotesId);
            entity.HasOne(d => d.BackgroundTaskForPrepConversion)
                .WithMany(p => p.BackgroundJobBackgroundTaskForPrepConversions)
                .HasForeignKey(d => d.BackgroundTaskForPrepConversionId);
            entity.HasOne(d => d.View)
                .WithMany(p => p.BackgroundJobs)
                .HasForeignKey(d => d.ViewId);
        });

        modelBuilder.Entity<Container>(entity =>
        {
            entity.HasIndex(c => c.ContentId);
            entity.HasIndex(c => c.OwnerId);
            entity.HasIndex(c => c.ProjectId);
            entity.HasOne(d => d.Content)
                .WithMany(p => p.Containers)
                .HasForeignKey(d => d.ContentId);
            entity.HasOne(d => d.Owner)
                .WithMany(p => p.Containers)
                .HasForeignKey(d => d.OwnerId);
            entity.HasOne(d => d.Project)
                .WithMany(p => p.Containers)
                .HasForeignKey(d => d.ProjectId);
        });

        modelBuilder.Entity<ContainerContent>(entity =>
        {
            entity.HasIndex(c => c.ContentId);
            entity.HasIndex(c => c.ContainerId);
            // Restrict means deleting a Content or Container that still has ContainerContent rows
            // fails instead of cascading. Remove the linking rows first. Other relationships here
            // keep EF's default delete behaviour, which depends on whether the key is nullable.
            entity.HasOne(d => d.Content)
                .WithMany(p => p.ContainerContents)
                .HasForeignKey(d => d.ContentId)
                .OnDelete(DeleteBehavior.Restrict);
            entity.HasOne(d => d.Container)
                .WithMany(p => p.ContainerContents)
                .HasForeignKey(d => d.ContainerId)
                .OnDelete(DeleteBehavior.Restrict);
        });
        

        modelBuilder.Entity<Datasource>(entity =>
        {
            entity.HasIndex(d => d.LinkedByOtherDatasourceId);
            entity.HasIndex(d => d.OwnerId);
            entity.HasIndex(d => d.ProjectId);
            entity.HasIndex(d => d.QCedDatasourceId);
            // Self-reference: a datasource can point at another datasource. The Inverse
            // collections list the datasources pointing back at it.
            entity.HasOne(d => d.LinkedByOtherDatasource)
                .WithMany(p => p.InverseLinkedByOtherDatasource)
                .HasForeignKey(d => d.LinkedByOtherDatasourceId);
            entity.HasOne(d => d.Owner)
                .WithMany(p => p.Datasources)
                .HasForeignKey(d => d.OwnerId);
            entity.HasOne(d => d.Project)
                .WithMany(p => p.Datasources)
                .HasForeignKey(d => d.ProjectId);
            // A second self-reference on the same type, so it has its own key and inverse
            // collection, separate from LinkedByOtherDatasource.
            entity.HasOne(d => d.QCedDatasource)
                .WithMany(p => p.InverseQCedDatasource)
                .HasForeignKey(d => d.QCedDatasourceId);
        });
        

        modelBuilder.Entity<Domain>(entity =>
        {
            entity.HasIndex(d => d.ServerId);
            entity.HasOne(d => d.Server)
                .WithMany(p => p.Domains)
                .HasForeignKey(d => d.ServerId);
        });
        

        modelBuilder.Entity<Extract>(entity =>
        {
            entity.HasIndex(e => e.DatasourceId);
            entity.HasIndex(e => e.TaskId);
            entity.HasIndex(e => e.WorkbookId);
            entity.HasOne(d => d.Datasource)
                .WithMany(p => p.Extracts)
                .HasForeignKey(d => d.DatasourceId);
            entity.HasOne(d => d.Task)
                .WithMany(p => p.Extracts)
                .HasForeignKey(d => d.TaskId);
            entity.HasOne(d => d.Workbook)
                .WithMany(p => p.Extracts)
                .HasForeignKey(d => d.WorkbookId);
        });
        

        modelBuilder.Entity<HistSchedule>(entity =>
        {
            entity.HasIndex(h => h.HistJobId);
            entity.HasOne(d => d.HistJob)
                .WithMany(p => p.HistSchedules)
                .HasForeignKey(d => d.HistJobId);
        });
        

        modelBuilder.Entity<HistTask>(entity =>
        {
            entity.HasIndex(h => h.HistJobId);
            entity.HasOne(d => d.HistJob)
                .WithMany(p => p.HistTasks)
                .HasForeignKey(d => d.HistJobId);
        });
        

        modelBuilder.Entity<HistoricalEvent>(entity =>
        {
            entity.HasIndex(h => h.TaskId);
            entity.HasOne(d => d.Task)
                .WithMany(p => p.HistoricalEvents)
                .HasForeignKey(d => d.TaskId);
        });
        

        modelBuilder.Entity<Project>(entity =>
        {
            entity.HasIndex(p => p.OwnerId);
            entity.HasOne(d => d.Owner)
                .WithMany(p => p.Projects)
                .HasForeignKey(d => d.OwnerId);
        });
        

        modelBuilder.Entity<Schedule>(entity =>
        {
            entity.HasIndex(s => s.CreatorId);
            entity.HasOne(d => d.Creator)
                .WithMany(p => p.Schedules)
                .HasForeignKey(d => d.CreatorId);
        });
        

        modelBuilder.Entity<Site>(entity =>
        {
            entity.HasIndex(s => s.LuceneAnalyzerConfigId);
            entity.HasOne(d => d.LuceneAnalyzerConfig)
                .WithMany(p => p.Sites)
                .HasForeignKey(d => d.LuceneAnalyzerConfigId);
        });
        

        modelBuilder.Entity<SystemUser>(entity =>
        {
            entity.HasIndex(s => s.UserId);
            entity.HasOne(d => d.User)
                .WithMany(p => p.SystemUsers)
                .HasForeignKey(d => d.UserId);
        });
        

        modelBuilder.Entity<Task>(entity =>
        {
            entity.HasIndex(t => t.ConsecutiveFailureAlertId);
            entity.HasIndex(t => t.FailureAlertId);
            entity.HasIndex(t => t.ScheduleId);
            // Two relationships from Task to the same alert type. Separate inverse collections
            // keep consecutive-failure and single-failure alerts distinct.
            entity.HasOne(d => d.ConsecutiveFailureAlert)
                .WithMany(p => p.TaskConsecutiveFailureAlerts)
                .HasForeignKey(d => d.ConsecutiveFailureAlertId);
            entity.HasOne(d => d.FailureAlert)
                .WithMany(p => p.TaskFailureAlerts)
                .HasForeignKey(d => d.FailureAlertId);
            entity.HasOne(d => d.Schedule)
                .WithMany(p => p.Tasks)
                .HasForeignKey(d => d.ScheduleId);
        });
        

        modelBuilder.Entity<User>(entity =>
        {
            entity.HasIndex(u => u.DomainId);
            // LicenseLevel is itself the foreign key property, so this index covers the key used
            // by the LicenseLevelNavigation relationship below.
            entity.HasIndex(u => u.LicenseLevel);
            entity.HasIndex(u => u.SiteRoleId);
            entity.HasOne(d => d.Domain)
                .WithMany(p => p.Users)
                .HasForeignKey(d => d.DomainId);
            // The navigation is named LicenseLevelNavigation because LicenseLevel is already taken
            // by the key column's property.
            entity.HasOne(d => d.LicenseLevelNavigation)
                .WithMany(p => p.Users)
                .HasForeignKey(d => d.LicenseLevel);
            entity.HasOne(d => d.SiteRole)
                .WithMany(p => p.Users)
                .HasForeignKey(d => d.SiteRoleId);
        });
        

        modelBuilder.Entity<View>(entity =>
        {
            // Mapped as json rather than jsonb so the column type EF expects matches the stored
            // column.
            entity.Property(e => e.RecommendationsJson).HasColumnType("json");
            entity.HasIndex(v => v.ChartXmlLatestJobId);
            entity.HasIndex(v => v.NotesXmlLatestJobId);
            entity.HasIndex(v => v.SceneTreeLatestJobId);
            entity.HasIndex(v => v.TrackedWorkbookId);
            entity.HasIndex(v => v.XmlRawLatestJobId);
            entity.HasOne(d => d.ChartXmlLatestJob)
                .WithMany(p => p.Views)
                .HasForeignKey(d => d.ChartXmlLatestJobId);
            entity.HasOne(d => d.NotesXmlLatestJob)
                .WithMany(p => p.Views)
                .HasForeignKey(d => d.NotesXmlLatestJobId);
            entity.HasOne(d => d.SceneTreeLatestJob)
                .WithMany(p => p.Views)
                .HasForeignKey(d => d.SceneTreeLatestJobId);
            entity.HasOne(d => d.TrackedWorkbook)
                .WithMany(p => p.Views)
                .HasForeignKey(d => d.TrackedWorkbookId);
            entity.HasOne(d => d.XmlRawLatestJob)
                .WithMany(p => p.Views)
                .HasForeignKey(d => d.XmlRawLatestJobId);
        });
        
        modelBuilder.Entity<Workbook>(entity =>
        {
            entity.HasIndex(w => w.ConnectionLatestJobId);
            entity.HasIndex(w => w.DataExtractLatestJobId);
            entity.HasIndex(w => w.DataRefreshAtLatestJobId);
            entity.HasIndex(w => w.ExtractEncryptionLatestJobId);
            entity.HasIndex(w => w.RevisionsLatestJobId);
            entity.HasIndex(w => w.RowLevelSecurityLatestJobId);
            entity.HasIndex(w => w.SiteId);
            entity.HasIndex(w => w.UsedInCompositeLatestJobId);
            entity.HasIndex(w => w.ViewsLatestJobId);
            entity.HasIndex(w => w.WorkbooksCustomSqlLatestJobId);
            entity.HasIndex(w => w.WorkbooksVersionLatestJobId);
            // Each "LatestJob" key on Workbook pairs with its own inverse collection on the job
            // side. Adding another link to that type needs a new collection, not a reused one.
            entity.HasOne(d => d.ConnectionLatestJob).WithMany(p => p.WorkbookConnectionLatestJobs).HasForeignKey(d => d.ConnectionLatestJobId);
            entity.HasOne(d => d.DataExtractLatestJob).WithMany(p => p.WorkbookDataExtractLatestJobs).HasForeignKey(d => d.DataExtractLatestJobId);
            entity.HasOne(d => d.DataRefreshAtLatestJob).WithMany(p => p.WorkbookDataRefreshAtLatestJobs).HasForeignKey(d => d.DataRefreshAtLatestJobId);
            entity.HasOne(d => d.ExtractEncryptionLatestJob).WithMany(p => p.WorkbookExtractEncryptionLatestJobs).HasForeignKey(d => d.ExtractEncryptionLatestJobId);
            entity.HasOne(d => d.RevisionsLatestJob).WithMany(p => p.WorkbookRevisionsLatestJobs).HasForeignKey(d => d.RevisionsLatestJobId);
            entity.HasOne(d => d.RowLevelSecurityLatestJob).WithMany(p => p.WorkbookRowLevelSecurityLatestJobs).HasForeignKey(d => d.RowLevelSecurityLatestJobId);
            // SiteId is the workbook's only link to Site. Its index supports per-site filtering
            // alongside the job-link indexes above.
            entity.HasOne(d => d.Site).WithMany(p => p.Workbooks).HasForeignKey(d => d.SiteId);
            entity.HasOne(d => d.UsedInCompositeLatestJob).WithMany(p => p.WorkbookUsedInCompositeLatestJobs).HasForeignKey(d => d.UsedInCompositeLatestJobId);
            entity.HasOne(d => d.ViewsLatestJob).WithMany(p => p.WorkbookViewsLatestJobs).HasForeignKey(d => d.ViewsLatestJobId);
            entity.HasOne(d => d.WorkbooksCustomSqlLatestJob).WithMany(p => p.WorkbookWorkbooksCustomSqlLatestJobs).HasForeignKey(d => d.WorkbooksCustomSqlLatestJobId);
            entity.HasOne(d => d.WorkbooksVersionLatestJob).WithMany(p => p.WorkbookWorkbooksVersionLatestJobs).HasForeignKey(d => d.WorkbooksVersionLatestJobId);
        });

        // Sequences live in the recommendations schema. Declaring them lets the model generate or
        // compare IDs against the same named sequences the server uses.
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
        // Unlike the others, this sequence sits in the default schema and is cyclic: past its
        // maximum it wraps back to its minimum instead of raising an error. Values can therefore
        // repeat after a full cycle.
        modelBuilder.HasSequence("nlp_lenses_name_unique_sequence", schema: null).IsCyclic();
        modelBuilder.HasSequence("views_json_id_seq", "recommendations");
        modelBuilder.HasSequence("workbooks_id_seq", "recommendations");
        modelBuilder.HasSequence("worksheets_field_id_seq", "recommendations");
        modelBuilder.HasSequence("worksheets_id_seq", "recommendations");
    }
}
