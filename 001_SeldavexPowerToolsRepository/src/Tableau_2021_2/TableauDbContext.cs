using Microsoft.EntityFrameworkCore;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_2
{
    /// <summary>
    /// Maps the server's PostgreSQL schema for reading; entity types and their properties are
    /// declared elsewhere in the partial model, this class only adds relationships, enums, the
    /// extension and sequences.
    /// </summary>
    internal class TableauDbContext : DbContext
    {
        /// <summary>
        /// With no options the context has no provider, so it only works if OnConfiguring is
        /// supplied in another part of the class.
        /// </summary>
        public TableauDbContext()
        {
        }

        /// <summary>
        /// The non-generic options overload lets a caller pass options built for any context type.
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
            // These enum labels must match the server's own PostgreSQL enum values exactly, in
            // order, or mapped columns of these types will not read.
            modelBuilder.HasPostgresEnum("exportable_repository_object_type", new[] { "workbook_with_extracts", "workbook_without_extracts", "datasource_with_extracts", "datasource_without_extracts", "as_is" })
                .HasPostgresEnum("exportable_tables_columns_transformation_type", new[] { "ReEncrypt" })
                .HasPostgresExtension("uuid-ossp");

            // Every relationship below uses Restrict, so EF Core never cascades a delete; removing
            // a principal that still has dependents fails instead of removing them.
            modelBuilder.Entity<BackgroundJob>(entity =>
            {
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.BackgroundJobs)
                    .OnDelete(DeleteBehavior.Restrict);
            });

            // Container has two links to User, so each needs its own inverse collection to keep EF
            // Core from pairing them wrongly.
            modelBuilder.Entity<Container>(entity =>
            {
                entity.HasOne(d => d.CreatorUser)
                    .WithMany(p => p.ContainerCreatorUsers)
                    .OnDelete(DeleteBehavior.Restrict);

                entity.HasOne(d => d.OwnerUser)
                    .WithMany(p => p.ContainerOwnerUsers)
                    .OnDelete(DeleteBehavior.Restrict);

                entity.HasOne(d => d.Parent)
                    .WithMany(p => p.ContainerParents)
                    .OnDelete(DeleteBehavior.Restrict);

                entity.HasOne(d => d.Project)
                    .WithMany(p => p.ContainerProjects)
                    .OnDelete(DeleteBehavior.Restrict);
            });

            modelBuilder.Entity<ContainerContent>(entity =>
            {
                entity.HasOne(d => d.Container)
                    .WithMany(p => p.ContainerContents)
                    .OnDelete(DeleteBehavior.Restrict);

                entity.HasOne(d => d.Project)
                    .WithMany(p => p.ContainerContents)
                    .OnDelete(DeleteBehavior.Restrict);
            });

            modelBuilder.Entity<Datasource>(entity =>
            {
                entity.HasOne(d => d.Domain)
                    .WithMany(p => p.Datasources)
                    .OnDelete(DeleteBehavior.Restrict);

                entity.HasOne(d => d.OwnerUser)
                    .WithMany(p => p.Datasources)
                    .OnDelete(DeleteBehavior.Restrict);

                entity.HasOne(d => d.Project)
                    .WithMany(p => p.DatasourceProjects)
                    .OnDelete(DeleteBehavior.Restrict);
            });

            modelBuilder.Entity<Domain>(entity =>
            {
                entity.HasOne(d => d.CreatorUser)
                    .WithMany(p => p.Domains)
                    .OnDelete(DeleteBehavior.Restrict);
            });

            modelBuilder.Entity<Extract>(entity =>
            {
                entity.HasOne(d => d.Datasource)
                    .WithMany(p => p.Extracts)
                    .OnDelete(DeleteBehavior.Restrict);

                // One-to-one: each Task has at most one Extract.
                entity.HasOne(d => d.Task)
                    .WithOne(p => p.Extract)
                    .OnDelete(DeleteBehavior.Restrict);

                entity.HasOne(d => d.Workbook)
                    .WithMany(p => p.Extracts)
                    .OnDelete(DeleteBehavior.Restrict);
            });

            modelBuilder.Entity<HistSchedule>(entity =>
            {
                entity.HasOne(d => d.Schedule)
                    .WithMany(p => p.HistSchedules)
                    .OnDelete(DeleteBehavior.Restrict);
            });

            modelBuilder.Entity<HistTask>(entity =>
            {
                entity.HasOne(d => d.Task)
                    .WithMany(p => p.HistTasks)
                    .OnDelete(DeleteBehavior.Restrict);
            });

            modelBuilder.Entity<HistoricalEvent>(entity =>
            {
                // Actor is a User, the one who performed the event.
                entity.HasOne(d => d.Actor)
                    .WithMany(p => p.HistoricalEvents)
                    .OnDelete(DeleteBehavior.Restrict);

                entity.HasOne(d => d.Site)
                    .WithMany(p => p.HistoricalEvents)
                    .OnDelete(DeleteBehavior.Restrict);

                entity.HasOne(d => d.Workbook)
                    .WithMany(p => p.HistoricalEvents)
                    .OnDelete(DeleteBehavior.Restrict);
            });

            modelBuilder.Entity<Project>(entity =>
            {
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.Projects)
                    .OnDelete(DeleteBehavior.Restrict);
            });

            modelBuilder.Entity<Schedule>(entity =>
            {
                entity.HasOne(d => d.CreatorUser)
                    .WithMany(p => p.Schedules)
                    .OnDelete(DeleteBehavior.Restrict);
            });

            modelBuilder.Entity<Site>(entity =>
            {
                entity.HasOne(d => d.OwnerUser)
                    .WithMany(p => p.Sites)
                    .OnDelete(DeleteBehavior.Restrict);
            });

            modelBuilder.Entity<SystemUser>(entity =>
            {
                entity.HasOne(d => d.Domain)
                    .WithMany(p => p.SystemUsers)
                    .OnDelete(DeleteBehavior.Restrict);
            });

            modelBuilder.Entity<Task>(entity =>
            {
                entity.HasOne(d => d.Schedule)
                    .WithMany(p => p.Tasks)
                    .OnDelete(DeleteBehavior.Restrict);
            });

            modelBuilder.Entity<User>(entity =>
            {
                entity.HasOne(d => d.Domain)
                    .WithMany(p => p.Users)
                    .OnDelete(DeleteBehavior.Restrict);

                // System is the SystemUser this site-level User belongs to, paired with
                // SystemUsers' Users collection.
                entity.HasOne(d => d.System)
                    .WithMany(p => p.Users)
                    .OnDelete(DeleteBehavior.Restrict);

                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Users)
                    .OnDelete(DeleteBehavior.Restrict);
            });

            modelBuilder.Entity<View>(entity =>
            {
                entity.HasOne(d => d.Workbook)
                    .WithMany(p => p.Views)
                    .OnDelete(DeleteBehavior.Restrict);
            });

            modelBuilder.Entity<Workbook>(entity =>
            {
                // This foreign key is composite: Workbook's Container and Project columns together
                // point at one Container row, separate from the single-column Project link below.
                entity.HasOne(d => d.ContainerProjectNavigation)
                    .WithMany(p => p.Workbooks)
                    .HasForeignKey(d => new { d.Container, d.Project })
                    .OnDelete(DeleteBehavior.Restrict);

                entity.HasOne(d => d.OwnerUser)
                    .WithMany(p => p.Workbooks)
                    .OnDelete(DeleteBehavior.Restrict);

                // Project is configured twice on Workbook, through the composite key above and
                // directly here, so it feeds both navigations.
                entity.HasOne(d => d.Project)
                    .WithMany(p => p.WorkbookProjects)
                    .OnDelete(DeleteBehavior.Restrict);
            });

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

            // The name is split across two literals only for line length; the sequence is
            // ml_ranked_datasource_fields_id_seq.
            modelBuilder.HasSequence("ml_ranked_data" +
                    "source_fields_id_seq", "recommendations");

            modelBuilder.HasSequence("ml_related_view_predictions_id_seq", "recommendations");

            modelBuilder.HasSequence("ml_viz_recommendations_models_id_seq", "recommendations");

            // IsCyclic lets the sequence wrap around and hand out earlier values again once it
            // reaches its limit, so its values are not unique over time.
            modelBuilder.HasSequence("nlp_lenses_name_unique_sequence")
                .IsCyclic();

            // The name is upper case and must stay so, since PostgreSQL treats it as a quoted,
            // case-sensitive identifier. HasMin(0) lets it start at and cycle back to zero rather
            // than one.
            modelBuilder.HasSequence("QUERY_POLICY_ID_SEQ")
                .HasMin(0)
                .IsCyclic();

            modelBuilder.HasSequence("views_json_id_seq", "recommendations");

            modelBuilder.HasSequence("workbooks_id_seq", "recommendations");

            modelBuilder.HasSequence("worksheets_field_id_seq", "recommendations");

            modelBuilder.HasSequence("worksheets_id_seq", "recommendations");
        }
    }
}
